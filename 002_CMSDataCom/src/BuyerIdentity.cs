namespace CMS.DataCom
{
    /// <summary>
    /// Represents the buyer's identity.
    /// </summary>
    public sealed class BuyerIdentity
    {
        #region "Variables"

        private string mUserIdentifier;
        private string mOrganizationIdentifier;

        #endregion


        #region "Properties"

        /// <summary>
        /// Gets the string identifying the buyer.
        /// </summary>
        public string UserIdentifier
        {
            get
            {
                return mUserIdentifier;
            }
        }


        /// <summary>
        /// Gets the string identifying the buyer's organization.
        /// </summary>
        public string OrganizationIdentifier
        {
            get
            {
                return mOrganizationIdentifier;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="BuyerIdentity" /> class.
        /// </summary>
        /// <param name="userIdentifier">Identifier of the buyer</param>
        /// <param name="organizationIdentifier">Identifier of the buyer's organization</param>
        public BuyerIdentity(string userIdentifier, string organizationIdentifier)
        {
            mUserIdentifier = userIdentifier;
            mOrganizationIdentifier = organizationIdentifier;
        }

        #endregion
    }
}
