using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;

using CMS.Base;
using CMS.Core;

namespace CMS.DataCom
{
    /// <summary>
    /// Data.com API client class.
    /// </summary>
    public sealed class DataComClient : IDataComClient
    {
        #region "Constants"

        private const string REST_API_BASE_URL = "https://www.jigsaw.com/rest/";

        #endregion


        #region "Variables"

        private readonly IHttpResourceProvider mResourceProvider;
        private readonly string mToken;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="DataComClient"/> class.
        /// </summary>
        /// <param name="resourceProvider">The resource provider knows how to get resources on the network</param>
        /// <param name="token">Administrator credentials or user credentials specified in the URL</param>
        public DataComClient(IHttpResourceProvider resourceProvider, string token)
        {
            mResourceProvider = resourceProvider;
            mToken = token;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Executes a REST API call that returns a list of companies matching the request parameters.
        /// </summary>
        /// <param name="filter">Specifies the restriction criteria</param>
        /// <param name="pageIndex">Specifies at which page the results are coming from</param>
        /// <param name="pageSize">Specifies the maximum number of results per page</param>
        public CompanySearchResults SearchCompanies(CompanyFilter filter, int pageIndex, int pageSize)
        {
            var uri = new HttpResourceUri
            {
                ResourceId = "searchCompany.json",
                Filter = filter,
                PageIndex = pageIndex,
                PageSize = pageSize
            };

            return GetResource<CompanySearchResults>(uri);
        }


        /// <summary>
        /// Executes a REST API call that gets company data.
        /// </summary>
        /// <param name="companyId">Identifier of the company</param>
        public Company GetCompany(long companyId)
        {
            var uri = new HttpResourceUri
            {
                ResourceId = string.Format("companies/{0}.json", companyId.ToString("D", CultureInfo.InvariantCulture))
            };

            var companyList = GetResource<CompanyList>(uri);
            return companyList.Companies.SingleOrDefault(x => x.CompanyId == companyId);
        }


        /// <summary>
        /// Executes a REST API call that gets company structure.
        /// </summary>
        /// <param name="companyId">Identifier of the company</param>
        public CompanyStructure GetCompanyStructure(long companyId)
        {
            var uri = new HttpResourceUri
            {
                ResourceId = string.Format("companyContactCount/{0}.json", companyId.ToString("D", CultureInfo.InvariantCulture)),
            };

            return GetResource<CompanyStructure>(uri);
        }


        /// <summary>
        /// Executes a REST API call that returns a list of contacts matching the request parameters.
        /// </summary>
        /// <param name="filter">Specifies the restriction criteria</param>
        /// <param name="pageIndex">Specifies at which page the results are coming from</param>
        /// <param name="pageSize">Specifies the maximum number of results per page</param>
        public ContactSearchResults SearchContacts(ContactFilter filter, int pageIndex, int pageSize)
        {
            var uri = new HttpResourceUri
            {
                ResourceId = "searchContact.json",
                Filter = filter,
                PageIndex = pageIndex,
                PageSize = pageSize
            };

            return GetResource<ContactSearchResults>(uri);
        }


        /// <summary>
        /// Executes a REST API call that returns a list of contacts matching the request parameters.
        /// </summary>
        /// <param name="filter">Specifies the restriction criteria</param>
        /// <param name="pageIndex">Specifies at which page the results are coming from</param>
        /// <param name="pageSize">Specifies the maximum number of results per page</param>
        /// <param name="userCredential">User credential</param>
        public ContactSearchResults SearchContacts(ContactFilter filter, int pageIndex, int pageSize, NetworkCredential userCredential)
        {
            var uri = new HttpResourceUri
            {
                ResourceId = "searchContact.json",
                Filter = filter,
                PageIndex = pageIndex,
                PageSize = pageSize,
                UserCredential = userCredential
            };

            return GetResource<ContactSearchResults>(uri);
        }


        /// <summary>
        /// Executes a REST API call that gets contact data.
        /// </summary>
        /// <param name="contactId">Identifier of the contact</param>
        /// <param name="purchaseFlag">Purchase flag</param>
        /// <param name="userCredential">User credential</param>
        public Contact GetContact(long contactId, bool purchaseFlag, NetworkCredential userCredential)
        {
            var uri = new HttpResourceUri
            {
                ResourceId = string.Format("contacts/{0}.json", contactId.ToString("D", CultureInfo.InvariantCulture)),
                PurchaseFlag = purchaseFlag,
                UserCredential = userCredential
            };

            var contactList = GetResource<ContactList>(uri);
            return contactList.Contacts.SingleOrDefault(x => x.ContactId == contactId);
        }


        /// <summary>
        /// Executes a REST API call that gets contacts data.
        /// </summary>
        /// <param name="contactIdentifiers">Identifiers of the contacts</param>
        /// <param name="purchaseFlag">Purchase flag</param>
        /// <param name="userCredential">User credential</param>
        public List<Contact> GetContacts(IList<long> contactIdentifiers, bool purchaseFlag, NetworkCredential userCredential)
        {
            var uri = new HttpResourceUri
            {
                ResourceId = string.Format("contacts/{0}.json", string.Join(",", contactIdentifiers.Select(x => x.ToString("D", CultureInfo.InvariantCulture)))),
                PurchaseFlag = purchaseFlag,
                UserCredential = userCredential
            };

            var contactList = GetResource<ContactList>(uri);
            return contactList.Contacts;
        }


        /// <summary>
        /// Executes a REST API call that returns a list of partner contacts matching the request parameters.
        /// </summary>
        /// <param name="filter">Specifies the restriction criteria</param>
        /// <param name="pageIndex">Specifies at which page the results are coming from</param>
        /// <param name="pageSize">Specifies the maximum number of results per page</param>
        public ContactSearchResults SearchPartnerContacts(ContactFilter filter, int pageIndex, int pageSize)
        {
            var uri = new HttpResourceUri
            {
                ResourceId = "searchContact.json",
                Filter = filter,
                PageIndex = pageIndex,
                PageSize = pageSize
            };

            return GetResource<ContactSearchResults>(uri);
        }


        /// <summary>
        /// Executes a REST API call that gets partner contact data.
        /// </summary>
        /// <param name="contactId">Identifier of the contact</param>
        /// <param name="purchaseFlag">Purchase flag</param>
        /// <param name="buyerIdentity">Buyer identity</param>
        public Contact GetPartnerContact(long contactId, bool purchaseFlag, BuyerIdentity buyerIdentity)
        {
            var uri = new HttpResourceUri
            {
                ResourceId = string.Format("partnerContacts/{0}.json", contactId.ToString("D", CultureInfo.InvariantCulture)),
                PurchaseFlag = purchaseFlag,
                BuyerIdentity = buyerIdentity
            };

            var contactList = GetResource<ContactList>(uri);
            return contactList.Contacts.SingleOrDefault(x => x.ContactId == contactId);
        }


        /// <summary>
        /// Executes a REST API call that gets partner contacts data.
        /// </summary>
        /// <param name="contactIdentifiers">Identifiers of the contacts</param>
        /// <param name="purchaseFlag">Purchase flag</param>
        /// <param name="buyerIdentity">Buyer identity</param>
        public List<Contact> GetPartnerContacts(IList<long> contactIdentifiers, bool purchaseFlag, BuyerIdentity buyerIdentity)
        {
            var uri = new HttpResourceUri
            {
                ResourceId = string.Format("partnerContacts/{0}.json", string.Join(",", contactIdentifiers.Select(x => x.ToString("D", CultureInfo.InvariantCulture)))),
                PurchaseFlag = purchaseFlag,
                BuyerIdentity = buyerIdentity
            };

            var contactList = GetResource<ContactList>(uri);
            return contactList.Contacts;
        }


        /// <summary>
        /// Executes a REST API call that gets user data.
        /// </summary>
        /// <param name="userCredential">User credential</param>
        public User GetUser(NetworkCredential userCredential)
        {
            var uri = new HttpResourceUri
            {
                ResourceId = "user.json",
                UserCredential = userCredential
            };

            return GetResource<User>(uri);
        }


        /// <summary>
        /// Determines whether user with provided credentials is valid.
        /// </summary>
        /// <param name="userCredential">User credential</param>
        /// <returns>true if user credential is valid; otherwise, false</returns>
        public bool UserIsValid(NetworkCredential userCredential)
        {
            try
            {
                // Use resource that is least resource intensive 
                GetUser(userCredential);
                return true;
            }
            catch (DataComException ex)
            {
                if (ex.Errors.Count() == 1 && ex.Errors.First().ErrorCode == "LOGIN_FAIL")
                {
                    return false;
                }
                throw;
            }
        }


        /// <summary>
        /// Executes a REST API call that gets current partner data.
        /// </summary>
        public Partner GetCurrentPartner()
        {
            var uri = new HttpResourceUri
            {
                ResourceId = "partner.json"
            };

            return GetResource<Partner>(uri);
        }


        /// <summary>
        /// Generic method for retrieving a DataCom resource.
        /// </summary>
        /// <typeparam name="T">Resource type</typeparam>
        /// <param name="resourceUri">Resource URI</param>
        /// <returns>Result object of type T</returns>
        private T GetResource<T>(HttpResourceUri resourceUri)
            where T : class
        {
            resourceUri.BaseUri = CoreServices.Settings["CMSDataComApiUrl"] ?? REST_API_BASE_URL;
            resourceUri.Token = mToken;

            var result = mResourceProvider.GetResource(resourceUri.ToString());
            if (result.StatusCode == HttpStatusCode.OK)
            {
                return ParseResponse<T>(result.Content);
            }

            if (ResponseContainsErrors(result.Content))
            {
                var errors = ParseErrorResponse(result.Content);
                throw new DataComException("[DataComService.ExecuteRequest]: The request failed.", errors);
            }

            throw new DataComException("[DataComService.ExecuteRequest]: Invalid response.");
        }


        /// <summary>
        /// Parse the resource content in the JSON format into the specifed type.
        /// </summary>
        /// <typeparam name="T">JSON resource type</typeparam>
        /// <param name="content">JSON content</param>
        /// <returns>Content in the specified type</returns>
        private T ParseResponse<T>(string content) where T : class
        {
            var serializer = new DataContractJsonSerializer(typeof(T));
            var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(content));

            return serializer.ReadObject(memoryStream) as T;
        }


        /// <summary>
        /// Parses a collection of errors returned by the resource in JSON format.
        /// </summary>
        /// <param name="content">JSON content</param>
        /// <returns>Collection of errors returned</returns>
        private List<Error> ParseErrorResponse(string content)
        {
            var serializer = new DataContractJsonSerializer(typeof(List<Error>));
            var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(content));

            return serializer.ReadObject(memoryStream) as List<Error>;
        }


        /// <summary>
        /// Determines whether resource in JSON format contains errors.
        /// </summary>
        private bool ResponseContainsErrors(string content)
        {
            return content.Contains("errorCode") && content.Contains("errorMsg");
        }

        #endregion
    }
}
