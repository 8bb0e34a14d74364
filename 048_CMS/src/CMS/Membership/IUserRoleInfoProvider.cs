using CMS.DataEngine;

namespace CMS.Membership
{
    /// <summary>
    /// Provides the memberships of users in roles.
    /// </summary>
    public interface IUserRoleInfoProvider
    {
        /// <summary>
        /// Returns the query selecting the memberships.
        /// </summary>
        ObjectQuery<UserRoleInfo> Get();


        /// <summary>
        /// Saves the membership.
        /// </summary>
        /// <param name="info">Membership</param>
        void Set(UserRoleInfo info);


        /// <summary>
        /// Deletes the membership.
        /// </summary>
        /// <param name="info">Membership</param>
        void Delete(UserRoleInfo info);
    }
}
