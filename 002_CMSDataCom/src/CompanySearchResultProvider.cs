using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;

namespace CMS.DataCom
{
    /// <summary>
    /// Converts search results to a company provider.
    /// </summary>
    public sealed class CompanySearchResultProvider : ICompanyProvider
    {
        #region "Variables"

        private DataComClient mClient;
        private Dictionary<long, CompanySearchResult> mSearchResults;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanySearchResultProvider"/> class.
        /// </summary>
        /// <param name="client">DataCom client instance used to get company details</param>
        public CompanySearchResultProvider(DataComClient client)
        {
            mClient = client;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Searches for companies matching the specified filter.
        /// </summary>
        public CompanySearchResults SearchCompanies(CompanyFilter filter, int pageIndex, int pageSize)
        {
            var results = mClient.SearchCompanies(filter, pageIndex, pageSize);
            mSearchResults = results.Results.ToDictionary(x => x.CompanyId);
            return results;
        }


        /// <summary>
        /// Gets a company with the specified identifier.
        /// </summary>
        /// <param name="companyIdentifier">Company identifier</param>
        public Company GetCompany(long companyIdentifier)
        {
            CompanySearchResult result = null;
            if (mSearchResults != null)
            {
                mSearchResults.TryGetValue(companyIdentifier, out result);
            }

            if (result == null)
            {
                var filter = new CompanyFilter
                {
                    CompanyId = companyIdentifier
                };

                var results = mClient.SearchCompanies(filter, 0, 1);
                result = results.Results.FirstOrDefault();
                if (result == null)
                {
                    return null;
                }
            }
            return result.ToCompany();
        }

        #endregion
    }
}
