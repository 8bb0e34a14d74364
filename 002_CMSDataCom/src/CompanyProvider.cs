namespace CMS.DataCom
{
    /// <summary>
    /// Provides access to company data.
    /// </summary>
    public sealed class CompanyProvider : ICompanyProvider
    {
        #region "Variables"

        private DataComClient mClient;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyProvider"/> class.
        /// </summary>
        /// <param name="client">Client</param>
        public CompanyProvider(DataComClient client)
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
            return mClient.SearchCompanies(filter, pageIndex, pageSize);
        }


        /// <summary>
        /// Gets a company with the specified identifier.
        /// </summary>
        /// <param name="companyIdentifier">Company identifier</param>
        public Company GetCompany(long companyIdentifier)
        {
            return mClient.GetCompany(companyIdentifier);
        }

        #endregion
    }
}
