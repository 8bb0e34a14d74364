/*
 * Declares paged company search and lookup of one company by identifier.
 */
namespace CMS.DataCom
{
    public interface ICompanyProvider
    {
        CompanySearchResults SearchCompanies(CompanyFilter filter, int pageIndex, int pageSize);
        Company GetCompany(long companyIdentifier);
    }
}
