using CMS;
using CMS.DataEngine;
using CMS.Membership;

[assembly: RegisterWrapper(typeof(IUserInfoProvider), typeof(UserInfoProvider))]

namespace CMS.Membership
{
    /// <summary>
    /// Provides the users and saves them with their settings.
    /// </summary>
    public class UserInfoProvider : IUserInfoProvider
    {
        /// <summary>
        /// Returns the user with the user name, null if there is none.
        /// </summary>
        /// <param name="userName">User name</param>
        public UserInfo Get(string userName)
        {
            return new ObjectQuery<UserInfo>(UserInfo.TYPEINFO).WhereEquals("UserName", userName).TopN(1).FirstObject;
        }


        /// <summary>
        /// Inserts or updates the user and its settings.
        /// </summary>
        /// <param name="user">User</param>
        public static void SetUserInfo(UserInfo user)
        {
            user.SetObject();

            var settings = user.UserSettings;
            settings.UserSettingsUserID = user.UserID;
            settings.SetObject();
        }
    }
}
