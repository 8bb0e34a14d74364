using CMS.Membership;
using CMS.SiteProvider;

namespace CMS.DataCom
{
    /// <summary>
    /// Provides the buyer's identity required for partner buy option.
    /// </summary>
    public sealed class BuyerIdentityProvider : IBuyerIdentityProvider
    {
        #region "Methods"

        /// <summary>
        /// Returns the buyer's identity.
        /// </summary>
        /// <returns>Buyer identity</returns>
        public BuyerIdentity GetBuyerIdentity()
        {
            string userIdentifier = MembershipContext.AuthenticatedUser.UserName;
            string organizationIdentifier = SiteContext.CurrentSiteName;

            return new BuyerIdentity(userIdentifier, organizationIdentifier);
        }

        #endregion
    }
}
