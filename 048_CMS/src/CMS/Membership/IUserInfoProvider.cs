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
    }
}
