using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using CMS.DataEngine;
using CMS.Membership;

using Microsoft.AspNetCore.Identity;

namespace Kentico.Membership
{
    /// <summary>
    /// Stores the users of a site as CMS users, with their roles (<see cref="UserRoleInfo"/>) and external logins
    /// (<see cref="ExternalLoginInfo"/>).
    /// </summary>
    /// <typeparam name="TUser">User type</typeparam>
    public class ApplicationUserStore<TUser> : IDisposable
        where TUser : ApplicationUser, new()
    {
        #region "Variables"

        private readonly string mSiteName;
        private readonly IUserInfoProvider mUserInfoProvider;
        private readonly IUserRoleInfoProvider mUserRoleInfoProvider;
        private readonly IExternalLoginInfoProvider mExternalLoginInfoProvider;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="siteName">Site of the users</param>
        /// <param name="userInfoProvider">Provider of the users</param>
        /// <param name="userRoleInfoProvider">Provider of the memberships in roles</param>
        /// <param name="externalLoginInfoProvider">Provider of the external logins</param>
        public ApplicationUserStore(string siteName, IUserInfoProvider userInfoProvider, IUserRoleInfoProvider userRoleInfoProvider, IExternalLoginInfoProvider externalLoginInfoProvider)
        {
            mSiteName = siteName;
            mUserInfoProvider = userInfoProvider;
            mUserRoleInfoProvider = userRoleInfoProvider;
            mExternalLoginInfoProvider = externalLoginInfoProvider;
        }

        #endregion


        #region "Users"

        /// <summary>
        /// Saves the new user as a CMS user and sets its ID.
        /// </summary>
        public Task<IdentityResult> CreateAsync(TUser user, CancellationToken cancellationToken)
        {
            var userInfo = new UserInfo();
            Save(user, userInfo);
            user.Id = userInfo.UserID;

            return Task.FromResult(IdentityResult.Success);
        }


        /// <summary>
        /// Deletes the CMS user of the user.
        /// </summary>
        public Task<IdentityResult> DeleteAsync(TUser user, CancellationToken cancellationToken)
        {
            var userInfo = mUserInfoProvider.Get(user.Id);
            if (userInfo != null)
            {
                mUserInfoProvider.Delete(userInfo);
            }

            return Task.FromResult(IdentityResult.Success);
        }


        /// <summary>
        /// Saves the user into its CMS user.
        /// </summary>
        public Task<IdentityResult> UpdateAsync(TUser user, CancellationToken cancellationToken)
        {
            var userInfo = mUserInfoProvider.Get(user.Id);
            if (userInfo == null)
            {
                return Task.FromResult(IdentityResult.Failed(new IdentityError { Description = "The user does not exist." }));
            }
            Save(user, userInfo);

            return Task.FromResult(IdentityResult.Success);
        }


        /// <summary>
        /// Returns the user with the ID, null if there is none.
        /// </summary>
        public Task<TUser> FindByIdAsync(int userId, CancellationToken cancellationToken)
        {
            return Task.FromResult(Map(mUserInfoProvider.Get(userId)));
        }


        /// <summary>
        /// Returns the user with the user name, null if there is none.
        /// </summary>
        public Task<TUser> FindByNameAsync(string userName, CancellationToken cancellationToken)
        {
            return Task.FromResult(Map(mUserInfoProvider.Get(userName)));
        }


        private void Save(TUser user, UserInfo userInfo)
        {
            user.MapToUserInfo(userInfo);
            userInfo.SetValue("UserPassword", user.PasswordHash);
            userInfo.SetValue("UserPasswordFormat", UserInfoProvider.NewPasswordFormat);
            mUserInfoProvider.Set(userInfo);
        }


        private static TUser Map(UserInfo userInfo)
        {
            if (userInfo == null)
            {
                return null;
            }

            var user = new TUser();
            user.MapFromUserInfo(userInfo);

            return user;
        }

        #endregion


        #region "Passwords and security stamps"

        /// <summary>
        /// Returns the password hash of the user.
        /// </summary>
        public Task<string> GetPasswordHashAsync(TUser user, CancellationToken cancellationToken)
        {
            return Task.FromResult(user.PasswordHash);
        }


        /// <summary>
        /// True if the user has a password.
        /// </summary>
        public Task<bool> HasPasswordAsync(TUser user, CancellationToken cancellationToken)
        {
            return Task.FromResult(!string.IsNullOrEmpty(user.PasswordHash));
        }


        /// <summary>
        /// Sets the password hash of the user; it is saved with the user.
        /// </summary>
        public Task SetPasswordHashAsync(TUser user, string passwordHash, CancellationToken cancellationToken)
        {
            user.PasswordHash = passwordHash;

            return Task.CompletedTask;
        }


        /// <summary>
        /// Returns the security stamp of the user.
        /// </summary>
        public Task<string> GetSecurityStampAsync(TUser user, CancellationToken cancellationToken)
        {
            return Task.FromResult(user.SecurityStamp);
        }


        /// <summary>
        /// Sets the security stamp of the user; it is saved with the user.
        /// </summary>
        public Task SetSecurityStampAsync(TUser user, string stamp, CancellationToken cancellationToken)
        {
            user.SecurityStamp = stamp;

            return Task.CompletedTask;
        }

        #endregion


        #region "Roles"

        /// <summary>
        /// Returns the names of the roles of the user on the site of the store, global roles included.
        /// </summary>
        public Task<IList<string>> GetRolesAsync(TUser user, CancellationToken cancellationToken)
        {
            return Task.FromResult<IList<string>>(UserInfoProvider.GetRolesForUser(user.UserName, mSiteName).ToList());
        }


        /// <summary>
        /// True if the user is in the role.
        /// </summary>
        public async Task<bool> IsInRoleAsync(TUser user, string roleName, CancellationToken cancellationToken)
        {
            return (await GetRolesAsync(user, cancellationToken)).Contains(roleName, StringComparer.OrdinalIgnoreCase);
        }


        /// <summary>
        /// Adds the user to the role of the site of the store, or to the global role of that name.
        /// </summary>
        public Task AddToRoleAsync(TUser user, string roleName, CancellationToken cancellationToken)
        {
            var role = GetRole(roleName);
            if (role == null)
            {
                throw new InvalidOperationException("Role '" + roleName + "' does not exist.");
            }
            mUserRoleInfoProvider.Set(new UserRoleInfo { UserID = user.Id, RoleID = role.RoleID });

            return Task.CompletedTask;
        }


        /// <summary>
        /// Removes the user from the role.
        /// </summary>
        public Task RemoveFromRoleAsync(TUser user, string roleName, CancellationToken cancellationToken)
        {
            var role = GetRole(roleName);
            if (role != null)
            {
                foreach (var userRole in mUserRoleInfoProvider.Get().WhereEquals("UserID", user.Id).WhereEquals("RoleID", role.RoleID).ToList())
                {
                    mUserRoleInfoProvider.Delete(userRole);
                }
            }

            return Task.CompletedTask;
        }


        private RoleInfo GetRole(string roleName)
        {
            return new ObjectQuery<RoleInfo>(RoleInfo.TYPEINFO).WhereEquals("RoleName", roleName)
                                                               .Where(new WhereCondition { Parameters = { { "@SiteName", mSiteName } } }.Where("SiteID IS NULL OR SiteID IN (SELECT SiteID FROM CMS_Site WHERE SiteName = @SiteName)"))
                                                               .OrderBy("SiteID DESC")
                                                               .TopN(1)
                                                               .FirstObject;
        }

        #endregion


        #region "E-mails"

        /// <summary>
        /// Returns the e-mail of the user.
        /// </summary>
        public Task<string> GetEmailAsync(TUser user, CancellationToken cancellationToken)
        {
            return Task.FromResult(user.Email);
        }


        /// <summary>
        /// Sets the e-mail of the user; it is saved with the user.
        /// </summary>
        public Task SetEmailAsync(TUser user, string email, CancellationToken cancellationToken)
        {
            user.Email = email;

            return Task.CompletedTask;
        }


        /// <summary>
        /// True if the e-mail of the user is confirmed.
        /// </summary>
        public Task<bool> GetEmailConfirmedAsync(TUser user, CancellationToken cancellationToken)
        {
            return Task.FromResult(user.EmailConfirmed);
        }


        /// <summary>
        /// Sets whether the e-mail of the user is confirmed.
        /// </summary>
        public Task SetEmailConfirmedAsync(TUser user, bool confirmed, CancellationToken cancellationToken)
        {
            user.EmailConfirmed = confirmed;

            return Task.CompletedTask;
        }


        /// <summary>
        /// Returns the first user with the e-mail, null if there is none.
        /// </summary>
        public Task<TUser> FindByEmailAsync(string email, CancellationToken cancellationToken)
        {
            return Task.FromResult(Map(new ObjectQuery<UserInfo>(UserInfo.TYPEINFO).WhereEquals("Email", email).OrderBy("UserID").TopN(1).FirstObject));
        }

        #endregion


        #region "External logins"

        /// <summary>
        /// Adds the external login to the user.
        /// </summary>
        public Task AddLoginAsync(TUser user, UserLoginInfo login, CancellationToken cancellationToken)
        {
            mExternalLoginInfoProvider.Set(new ExternalLoginInfo { UserID = user.Id, LoginProvider = login.LoginProvider, IdentityKey = login.ProviderKey });

            return Task.CompletedTask;
        }


        /// <summary>
        /// Removes the external login from the user.
        /// </summary>
        public Task RemoveLoginAsync(TUser user, string loginProvider, string providerKey, CancellationToken cancellationToken)
        {
            foreach (var login in GetLogins(loginProvider, providerKey).WhereEquals("UserID", user.Id).ToList())
            {
                mExternalLoginInfoProvider.Delete(login);
            }

            return Task.CompletedTask;
        }


        /// <summary>
        /// Returns the external logins of the user.
        /// </summary>
        public Task<IList<UserLoginInfo>> GetLoginsAsync(TUser user, CancellationToken cancellationToken)
        {
            return Task.FromResult<IList<UserLoginInfo>>(mExternalLoginInfoProvider.Get().WhereEquals("UserID", user.Id)
                                                                                     .Select(login => new UserLoginInfo(login.LoginProvider, login.IdentityKey, login.LoginProvider))
                                                                                     .ToList());
        }


        /// <summary>
        /// Returns the user with the external login, null if there is none.
        /// </summary>
        public Task<TUser> FindByLoginAsync(string loginProvider, string providerKey, CancellationToken cancellationToken)
        {
            var login = GetLogins(loginProvider, providerKey).TopN(1).FirstObject;

            return Task.FromResult((login == null) ? null : Map(mUserInfoProvider.Get(login.UserID)));
        }


        private ObjectQuery<ExternalLoginInfo> GetLogins(string loginProvider, string providerKey)
        {
            return mExternalLoginInfoProvider.Get().WhereEquals("LoginProvider", loginProvider).WhereEquals("IdentityKey", providerKey);
        }

        #endregion


        /// <summary>
        /// Releases the store; it holds no resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
