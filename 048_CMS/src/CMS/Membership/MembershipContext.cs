using CMS.Base.Internal;
using CMS.Core;
using CMS.DataEngine;

namespace CMS.Membership
{
    /// <summary>
    /// Membership values of the current request.
    /// </summary>
    public static class MembershipContext
    {
        /// <summary>
        /// User authenticated in the current request, null for an anonymous request or outside a request.
        /// </summary>
        public static UserInfo AuthenticatedUser
        {
            get
            {
                var context = Service<IHttpContextRetriever>.IsAvailable ? Service.Resolve<IHttpContextRetriever>().GetContext() : null;
                var identity = context?.User?.Identity;

                if ((identity == null) || !identity.IsAuthenticated)
                {
                    return null;
                }

                return new ObjectQuery<UserInfo>(UserInfo.TYPEINFO).WhereEquals("UserName", identity.Name).TopN(1).FirstObject;
            }
        }
    }
}
