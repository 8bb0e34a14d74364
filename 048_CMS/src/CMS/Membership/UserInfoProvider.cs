using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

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
        /// Format of the new password hashes: SHA-256 of the password followed by the salt.
        /// </summary>
        public const string NewPasswordFormat = "SHA2SALT";


        /// <summary>
        /// Returns the user with the user name, null if there is none.
        /// </summary>
        /// <param name="userName">User name</param>
        public UserInfo Get(string userName)
        {
            return new ObjectQuery<UserInfo>(UserInfo.TYPEINFO).WhereEquals("UserName", userName).TopN(1).FirstObject;
        }


        /// <summary>
        /// Returns the user with the ID, null if there is none.
        /// </summary>
        /// <param name="userId">User ID</param>
        public UserInfo Get(int userId)
        {
            return (userId > 0) ? new ObjectQuery<UserInfo>(UserInfo.TYPEINFO).WhereEquals("UserID", userId).TopN(1).FirstObject : null;
        }


        /// <summary>
        /// Inserts or updates the user and its settings.
        /// </summary>
        /// <param name="user">User</param>
        public void Set(UserInfo user)
        {
            SetUserInfo(user);
        }


        /// <summary>
        /// Deletes the user with its settings, roles and external logins.
        /// </summary>
        /// <param name="user">User</param>
        public void Delete(UserInfo user)
        {
            var parameters = new QueryDataParameters { { "@UserID", user.UserID } };
            ConnectionHelper.ExecuteNonQuery("DELETE FROM CMS_UserRole WHERE UserID = @UserID", parameters);
            ConnectionHelper.ExecuteNonQuery("DELETE FROM CMS_ExternalLogin WHERE UserID = @UserID", parameters);
            ConnectionHelper.ExecuteNonQuery("DELETE FROM CMS_UserSettings WHERE UserSettingsUserID = @UserID", parameters);
            user.Delete();
        }


        /// <summary>
        /// Returns the names of the roles of the user on the site, global roles included.
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="siteName">Site name</param>
        public static string[] GetRolesForUser(string userName, string siteName)
        {
            var parameters = new QueryDataParameters { { "@UserName", userName }, { "@SiteName", siteName } };
            var ds = ConnectionHelper.ExecuteQuery("SELECT RoleName FROM CMS_Role INNER JOIN CMS_UserRole ON CMS_UserRole.RoleID = CMS_Role.RoleID INNER JOIN CMS_User ON CMS_User.UserID = CMS_UserRole.UserID " +
                                                   "WHERE UserName = @UserName AND (CMS_Role.SiteID IS NULL OR CMS_Role.SiteID IN (SELECT SiteID FROM CMS_Site WHERE SiteName = @SiteName))", parameters);

            return ds.Tables[0].Rows.Cast<System.Data.DataRow>().Select(row => (string)row[0]).ToArray();
        }


        /// <summary>
        /// Returns the hash of the password in the format with the salt.
        /// </summary>
        /// <param name="password">Password</param>
        /// <param name="passwordFormat">Password format; only <see cref="NewPasswordFormat"/> hashes, any other keeps the password as it is</param>
        /// <param name="salt">Salt</param>
        public static string GetPasswordHash(string password, string passwordFormat, string salt)
        {
            if (passwordFormat != NewPasswordFormat)
            {
                return password;
            }

            using (var sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(password + salt))).Replace("-", "");
            }
        }


        /// <summary>
        /// True if the hash is the hash of the password for the user.
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="passwordHash">Password hash</param>
        /// <param name="password">Password</param>
        public static bool ValidateUserPasswordHash(UserInfo user, string passwordHash, string password)
        {
            return string.Equals(GetPasswordHash(password ?? "", NewPasswordFormat, user.UserSalt), passwordHash, StringComparison.Ordinal);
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
