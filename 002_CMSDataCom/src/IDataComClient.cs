/*
 * Declares the calls a client offers: company search, lookup and structure; contact search and
 * retrieval, with or without a user credential; partner-side contact calls that take a buyer
 * identity; and user and current-partner lookups. Searches are paged by page index and page size,
 * and contact retrieval, single or batched by a list of identifiers, takes a purchase flag.
 */
using System.Collections.Generic;
using System.Net;

namespace CMS.DataCom
{
    public interface IDataComClient
    {
        CompanySearchResults SearchCompanies(CompanyFilter filter, int pageIndex, int pageSize);
        Company GetCompany(long companyId);
        CompanyStructure GetCompanyStructure(long companyId);

        ContactSearchResults SearchContacts(ContactFilter filter, int pageIndex, int pageSize);
        ContactSearchResults SearchContacts(ContactFilter filter, int pageIndex, int pageSize, NetworkCredential userCredential);
        Contact GetContact(long contactId, bool purchaseFlag, NetworkCredential userCredential);
        List<Contact> GetContacts(IList<long> contactIdentifiers, bool purchaseFlag, NetworkCredential userCredential);

        ContactSearchResults SearchPartnerContacts(ContactFilter filter, int pageIndex, int pageSize);
        Contact GetPartnerContact(long contactId, bool purchaseFlag, BuyerIdentity buyerIdentity);
        List<Contact> GetPartnerContacts(IList<long> contactIdentifiers, bool purchaseFlag, BuyerIdentity buyerIdentity);

        User GetUser(NetworkCredential userCredential);
        Partner GetCurrentPartner();
    }
}
