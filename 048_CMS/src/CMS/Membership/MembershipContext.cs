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
        /// User name of the public (anonymous) user.
        /// </summary>
        private const string PUBLIC_USER_NAME = "public";


        /// <summary>
        /// User authenticated in the current request; the public user for an anonymous request, a user not in the user table
        /// or outside a request.
        /// </summary>
        public static UserInfo AuthenticatedUser
        {
            get
            {
                var context = Service<IHttpContextRetriever>.IsAvailable ? Service.Resolve<IHttpContextRetriever>().GetContext() : null;
                var identity = context?.User?.Identity;

                var user = ((identity != null) && identity.IsAuthenticated) ? GetUser(identity.Name) : null;

                return user ?? GetUser(PUBLIC_USER_NAME) ?? new UserInfo { UserName = PUBLIC_USER_NAME };
            }
        }


        private static UserInfo GetUser(string userName)
        {
            return new ObjectQuery<UserInfo>(UserInfo.TYPEINFO).WhereEquals("UserName", userName).TopN(1).FirstObject;
        }
    }
}
