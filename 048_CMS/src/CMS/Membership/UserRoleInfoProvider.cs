using CMS.DataEngine;

namespace CMS.Membership
{
    /// <summary>
    /// Provides the memberships of users in roles.
    /// </summary>
    public class UserRoleInfoProvider : AbstractInfoProvider<UserRoleInfo, UserRoleInfoProvider>, IUserRoleInfoProvider
    {
        /// <summary>
        /// Returns the query selecting the memberships.
        /// </summary>
        public ObjectQuery<UserRoleInfo> Get()
        {
            return GetObjectQuery();
        }


        /// <summary>
        /// Saves the membership.
        /// </summary>
        /// <param name="info">Membership</param>
        public void Set(UserRoleInfo info)
        {
            SetInfo(info);
        }


        /// <summary>
        /// Deletes the membership.
        /// </summary>
        /// <param name="info">Membership</param>
        public void Delete(UserRoleInfo info)
        {
            DeleteInfo(info);
        }
    }
}
