namespace CMS.Membership
{
    /// <summary>
    /// Provides the users.
    /// </summary>
    public interface IUserInfoProvider
    {
        /// <summary>
        /// Returns the user with the user name, null if there is none.
        /// </summary>
        /// <param name="userName">User name</param>
        UserInfo Get(string userName);


        /// <summary>
        /// Returns the user with the ID, null if there is none.
        /// </summary>
        /// <param name="userId">User ID</param>
        UserInfo Get(int userId);


        /// <summary>
        /// Inserts or updates the user and its settings.
        /// </summary>
        /// <param name="user">User</param>
        void Set(UserInfo user);


        /// <summary>
        /// Deletes the user with its settings, roles and external logins.
        /// </summary>
        /// <param name="user">User</param>
        void Delete(UserInfo user);
    }
}
