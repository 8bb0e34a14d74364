using CMS.Core;
using CMS.Membership;

using Microsoft.AspNetCore.Identity;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using identity = Microsoft.AspNet.Identity;


namespace Kentico.Membership
{
    /// <summary>
    /// <see cref="User"/> version of <see cref="KenticoUserStore{TUser}"/>.
    /// </summary>
    public class KenticoUserStore : KenticoUserStore<User>
    {
        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="KenticoUserStore"/> class.
        /// </summary>
        /// <param name="siteName">Name of the site the store operates under.</param>
        public KenticoUserStore(string siteName)
            : this(siteName, UserInfo.Provider, UserRoleInfo.Provider, ExternalLoginInfo.Provider)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="KenticoUserStore"/> class using dependency injection.
        /// </summary>
        /// <param name="siteName">Name of the site the store operates under.</param>
        /// <param name="userInfoProvider">Provides managemet of users.</param>
        /// <param name="userRoleInfoProvider">Provides managemet of user roles.</param>
        /// <param name="externalLoginInfoProvider">Provides methods to work with the Kentico.ExternaLogin table.</param>
        public KenticoUserStore(string siteName, IUserInfoProvider userInfoProvider, IUserRoleInfoProvider userRoleInfoProvider, IExternalLoginInfoProvider externalLoginInfoProvider)
            : base(siteName, userInfoProvider, userRoleInfoProvider, externalLoginInfoProvider)
        {
        }

        #endregion
    }


    /// <summary>
    /// <see cref="User"/> version of <see cref="KenticoUserStore{TUser}"/>.
    /// </summary>
    [System.Obsolete("Use Kentico.Membership.KenticoUserStore instead")]
    public class UserStore : KenticoUserStore
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserStore"/> class.
        /// </summary>
        /// <param name="siteName">Name of the site the store operates under.</param>
        public UserStore(string siteName)
            : base(siteName)
        {
        }
    }


    /// <summary>
    /// Implements ASP.NET Identity stores, that use Kentico database.
    /// </summary>
    /// <typeparam name="TUser">Type of user, that should be managed by this store.</typeparam>
    /// <seealso cref="identity::IUserLoginStore{TUser, TKey}" />
    /// <seealso cref="identity::IUserPasswordStore{TUser,TKey}" />
    /// <seealso cref="identity::IUserStore{TUser, TKey}" />
    /// <seealso cref="identity::IUserLockoutStore{TUser, TKey}" />
    /// <seealso cref="identity::IUserTwoFactorStore{TUser, TKey}" />
    /// <seealso cref="identity::IUserRoleStore{TUser, TKey}" />
    /// <seealso cref="identity::IUserEmailStore{TUser, TKey}" />
    /// <seealso cref="identity::IUserSecurityStampStore{TUser, TKey}" />
    public class KenticoUserStore<TUser> :
        ApplicationUserStore<TUser>,
        identity::IUserPasswordStore<TUser, int>,
        identity::IUserStore<TUser, int>,
        IDisposable,
        identity::IUserLockoutStore<TUser, int>,
        identity::IUserTwoFactorStore<TUser, int>,
        identity::IUserRoleStore<TUser, int>,
        identity::IUserEmailStore<TUser, int>,
        identity::IUserLoginStore<TUser, int>,
        identity::IUserSecurityStampStore<TUser, int>

        where TUser: User, new()
    {
        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="KenticoUserStore{TUser}" /> class.
        /// </summary>
        public KenticoUserStore(string siteName)
            : this(siteName, UserInfo.Provider, UserRoleInfo.Provider, ExternalLoginInfo.Provider)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="KenticoUserStore{TUser}"/> class using dependency injection.
        /// </summary>
        /// <param name="siteName">Name of the site the store operates under.</param>
        /// <param name="userInfoProvider">Provides managemet of users.</param>
        /// <param name="userRoleInfoProvider">Provides managemet of user roles.</param>
        /// <param name="externalLoginInfoProvider">Provides methods to work with the Kentico.ExternaLogin table.</param>
        public KenticoUserStore(string siteName, IUserInfoProvider userInfoProvider, IUserRoleInfoProvider userRoleInfoProvider, IExternalLoginInfoProvider externalLoginInfoProvider)
            : base(siteName, userInfoProvider, userRoleInfoProvider, externalLoginInfoProvider)
        {
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Creates the specified <paramref name="user" /> in the user store.
        /// </summary>
        /// <param name="user">The user to create.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public Task CreateAsync(TUser user)
        {
            // Members without a token serve the older Identity interfaces, which offer none. Each
            // forwards to the base overload with CancellationToken.None, so the call cannot be
            // cancelled once started. Rules for users live in the base store; these members only
            // adapt signatures.
            return CreateAsync(user, CancellationToken.None);
        }


        /// <summary>
        /// Deletes the specified <paramref name="user" /> from the user store.
        /// </summary>
        /// <param name="user">The user to delete.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public Task DeleteAsync(TUser user)
        {
            // Deletion goes straight to the base overload. Nothing here removes the user's roles
            // or logins first.
            return DeleteAsync(user, CancellationToken.None);
        }


        /// <summary>
        /// Finds a user by their id.
        /// </summary>
        /// <param name="userId">The user's id to look for.</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        public Task<TUser> FindByIdAsync(int userId)
        {
            // The older UserManager runs this lookup by numeric id for nearly every operation that
            // takes a user id.
            return FindByIdAsync(userId, CancellationToken.None);
        }


        /// <summary>
        /// Find a user by their username.
        /// </summary>
        /// <param name="userName">The user's username.</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        public Task<TUser> FindByNameAsync(string userName)
        {
            // How the name is matched, including case and normalization, is decided by the base
            // overload.
            return FindByNameAsync(userName, CancellationToken.None);
        }


        /// <summary>
        /// Update a user in the user store.
        /// </summary>
        /// <param name="user">The user to update.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public Task UpdateAsync(TUser user)
        {
            // The older UserManager calls this to save the model after it changes the password
            // hash, security stamp or e-mail.
            return UpdateAsync(user, CancellationToken.None);
        }


        /// <summary>
        /// Gets the password hashed for a user.
        /// </summary>
        /// <param name="user">The user whose password should be retrieved.</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        public Task<string> GetPasswordHashAsync(TUser user)
        {
            // The older UserManager hands this value to its password hasher to check a sign-in.
            return GetPasswordHashAsync(user, CancellationToken.None);
        }


        /// <summary>
        /// Returns if the user has a password.
        /// </summary>
        /// <param name="user">The user to check for a password.</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        public Task<bool> HasPasswordAsync(TUser user)
        {
            // A user mapped by ApplicationUser never has a null PasswordHash, because a missing
            // UserPassword maps to string.Empty. What counts as having a password is decided by
            // the base overload.
            return HasPasswordAsync(user, CancellationToken.None);
        }


        /// <summary>
        /// Sets the password hash for a user.
        /// </summary>
        /// <param name="user">The user whose password hash to set.</param>
        /// <param name="passwordHash">The password hash to set.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public Task SetPasswordHashAsync(TUser user, string passwordHash)
        {
            // The older UserManager hashes the new password before calling this. The value is only
            // forwarded here.
            return SetPasswordHashAsync(user, passwordHash, CancellationToken.None);
        }


        /// <summary>
        /// Retrieves the current number of failed access attempts for the user.
        /// </summary>
        /// <param name="user">The user whose access failed count should be retrieved.</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        public Task<int> GetAccessFailedCountAsync(TUser user)
        {
            // Do not support failed access count feature. 
            return Task.FromResult(0);
        }


        /// <summary>
        /// Retrieves a flag indicating whether user lockout can enabled for the specified user.
        /// </summary>
        /// <param name="user">The user whose ability to be locked out should be set.</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        public Task<bool> GetLockoutEnabledAsync(TUser user)
        {
            // There is no dedicated lockout for every user separately. 
            return Task.FromResult(true);
        }


        /// <summary>
        /// Gets the lockout date for the user which represents the moment of time till which the user will be locked out of the system.
        /// If result date is in the past or equal to the current UTC datetime, the user is not locked out.
        /// </summary>
        /// <param name="user">The user whose lockout date should be retrieved.</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        public Task<DateTimeOffset> GetLockoutEndDateAsync(TUser user)
        {
            // When locked, set to maximum date, otherwise set to minimum date
            return Task.FromResult(((ApplicationUser)user).Enabled ? DateTimeOffset.MinValue : DateTimeOffset.MaxValue);
        }


        /// <summary>
        /// Records that a failed access has occurred and returns the new access failed attempts count.
        /// Functionality is not supported by this store. <see cref="NotSupportedException"/> is thrown everytime this method is called.
        /// </summary>
        /// <param name="user">The user whose number of failed access attempts should be incremented.</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        [Obsolete("Method is not implemented.", true)]
        public Task<int> IncrementAccessFailedCountAsync(TUser user)
        {
            // Lockout rests on Enabled alone. Lockout is always enabled and the failed count is
            // always 0. The end date is DateTimeOffset.MaxValue for a disabled user and MinValue
            // for an enabled one, so a disabled user always reads as locked out and an enabled one
            // never does. Obsolete with error set makes direct calls on this class fail to
            // compile. Calls through the Identity interface still compile and throw
            // NotSupportedException at run time, for example when a failed sign-in is counted with
            // lockout on failure turned on.
            throw new NotSupportedException();
        }


        /// <summary>
        /// Resets the access failed count for the user to 0.
        /// Functionality is not supported by this store. <see cref="NotSupportedException"/> is thrown everytime this method is called.
        /// </summary>
        /// <param name="user">The user whose failed access attempts count should be reset.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        [Obsolete("Method is not implemented.", true)]
        public Task ResetAccessFailedCountAsync(TUser user)
        {
            // Failed attempts are never counted, so there is nothing to reset. A caller that
            // reaches this through the interface gets NotSupportedException.
            throw new NotSupportedException();
        }


        /// <summary>
        /// Sets a flag indicating whether the specified <paramref name="user" /> can be locked out.
        /// Functionality is not supported by this store. <see cref="NotSupportedException"/> is thrown everytime this method is called.
        /// </summary>
        /// <param name="user">The user whose ability to be locked out should be set.</param>
        /// <param name="enabled">A flag indicating if lock out should be enabled for the user or not.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        [Obsolete("Method is not implemented.", true)]
        public Task SetLockoutEnabledAsync(TUser user, bool enabled)
        {
            // Lockout cannot be switched per user. Because lockout is always reported as enabled,
            // the older UserManager consults the end date, which is how a disabled account is
            // reported as locked out.
            throw new NotSupportedException();
        }


        /// <summary>
        /// Locks a user out until the specified end date.
        /// Functionality is not supported by this store. <see cref="NotSupportedException"/> is thrown everytime this method is called.
        /// </summary>
        /// <param name="user">The user whose lockout date should be set.</param>
        /// <param name="lockoutEnd">The date and time (in UTC) representing the moment until user is locked out.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        [Obsolete("Method is not implemented.", true)]
        public Task SetLockoutEndDateAsync(TUser user, DateTimeOffset lockoutEnd)
        {
            // A lockout end cannot be stored. To lock a user out, set Enabled to false and save
            // the user; to unlock, set it back to true.
            throw new NotSupportedException();
        }


        /// <summary>
        /// Gets a flag indicating whether the user has two factor authentication enabled or not. Two factor authentication is disabled for all users.
        /// </summary>
        /// <param name="user">The user whose two factor authentication enabled state should be retrieved.</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        public Task<bool> GetTwoFactorEnabledAsync(TUser user)
        {
            // This always returns false, so the older sign-in manager never asks for a second
            // factor and signs the user in right after the password check.
            return Task.FromResult(false);
        }


        /// <summary>
        /// Sets a flag indicating whether the specified user has two factor authentication enabled or not.
        /// Functionality is not supported by this store. <see cref="NotSupportedException"/> is thrown everytime this method is called.
        /// </summary>
        /// <param name="user">The user whom two factor authentication enabled state should be set.</param>
        /// <param name="enabled">A flag indicating whether the specified user has two factor authentication enabled or not.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        [Obsolete("Method is not implemented.", true)]
        public Task SetTwoFactorEnabledAsync(TUser user, bool enabled)
        {
            // Two-factor state cannot be stored. Any attempt to turn it on through the interface
            // throws NotSupportedException.
            throw new NotSupportedException();
        }


        /// <summary>
        /// Retrieves the roles the specified <paramref name="user" /> is a member of.
        /// </summary>
        /// <param name="user">The user whose roles should be retrieved.</param>
        /// <returns>A <see cref="Task{TResult}" /> that contains the roles the user is a member of.</returns>
        public Task<IList<string>> GetRolesAsync(TUser user)
        {
            // These role members run in the store built for the site name passed to its
            // constructor. ApplicationUser.Roles, by contrast, always asks for the current site.
            return GetRolesAsync(user, CancellationToken.None);
        }


        /// <summary>
        /// Returns a flag indicating if the specified user is a member of the given named role.
        /// </summary>
        /// <param name="user">The user whose role membership should be checked.</param>
        /// <param name="roleName">The role to check membership of</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        public Task<bool> IsInRoleAsync(TUser user, string roleName)
        {
            // How the role name is matched, including case, is left to the base overload.
            return IsInRoleAsync(user, roleName, CancellationToken.None);
        }


        /// <summary>
        /// Removes the role for the user.
        /// </summary>
        /// <param name="user">The user to remove role from.</param>
        /// <param name="roleName">The role name to remove.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public Task RemoveFromRoleAsync(TUser user, string roleName)
        {
            // Nothing is checked here before forwarding. Removing a role the user does not have is
            // handled by the base overload.
            return RemoveFromRoleAsync(user, roleName, CancellationToken.None);
        }


        /// <summary>
        /// Adds the given role to the role list of the user.
        /// </summary>
        /// <param name="user">The user to add role to.</param>
        /// <param name="roleName">The role name to add.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public Task AddToRoleAsync(TUser user, string roleName)
        {
            return AddToRoleAsync(user, roleName, CancellationToken.None);
        }


        /// <summary>
        /// Sets the email address for a user.
        /// </summary>
        /// <param name="user">The user whose email should be set.</param>
        /// <param name="email">The email to set.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public Task SetEmailAsync(TUser user, string email)
        {
            // Changing the address is only forwarded. The older UserManager then resets
            // confirmation and the security stamp before saving.
            return SetEmailAsync(user, email, CancellationToken.None);
        }


        /// <summary>
        /// Gets the email address for a user.
        /// </summary>
        /// <param name="user">The user whose email should be returned.</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        public Task<string> GetEmailAsync(TUser user)
        {
            return GetEmailAsync(user, CancellationToken.None);
        }


        /// <summary>
        /// Returns whether the user email is confirmed.
        /// </summary>
        /// <param name="user">The user whose email confirmation status should be returned.</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        public Task<bool> GetEmailConfirmedAsync(TUser user)
        {
            return GetEmailConfirmedAsync(user, CancellationToken.None);
        }


        /// <summary>
        /// Sets whether the user email is confirmed.
        /// </summary>
        /// <param name="user">The user whose email confirmation status should be set.</param>
        /// <param name="confirmed">A flag indicating if the email is confirmed, true if the email is confirmed, otherwise false.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public Task SetEmailConfirmedAsync(TUser user, bool confirmed)
        {
            // The older UserManager's ConfirmEmailAsync sets this to true after a valid token and
            // then saves the user.
            return SetEmailConfirmedAsync(user, confirmed, CancellationToken.None);
        }


        /// <summary>
        /// Returns the user associated with this email.
        /// </summary>
        /// <param name="email">The email to look for.</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        public Task<TUser> FindByEmailAsync(string email)
        {
            // The older user validator calls this for its unique e-mail check when that option is
            // on. Which user comes back when several share an address is up to the base overload.
            return FindByEmailAsync(email, CancellationToken.None);
        }


        /// <summary>
        /// Adds an external login for a user. Login provider is supposed to be one of has been initialized by <see cref="ExternalAuthenticationHelper.RegisterExternalAuthenticationProvider(string, Microsoft.Owin.Security.AuthenticationMode)"/>.
        /// </summary>
        /// <param name="user">The user to add the login to.</param>
        /// <param name="login">The login to add to the user.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public Task AddLoginAsync(TUser user, identity::UserLoginInfo login)
        {
            // A null login throws ArgumentNullException here, before any conversion or store call.
            if (login == null)
            {
                throw new ArgumentNullException(nameof(login));
            }

            // The newer UserLoginInfo also takes a display name, which the older type lacks, so
            // string.Empty is passed in its place.
            return AddLoginAsync(user, new Microsoft.AspNetCore.Identity.UserLoginInfo(login.LoginProvider, login.ProviderKey, string.Empty), CancellationToken.None);
        }


        /// <summary>
        /// Removes an external login for a user. Login provider is supposed to be one of has been initialized by <see cref="ExternalAuthenticationHelper.RegisterExternalAuthenticationProvider"/>.
        /// </summary>
        /// <param name="user">The user to remove the login from.</param>
        /// <param name="login">The login to be removed.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public Task RemoveLoginAsync(TUser user, identity::UserLoginInfo login)
        {
            if (login == null)
            {
                throw new ArgumentNullException(nameof(login));
            }

            // The login is identified by provider and key alone; no display name is needed to
            // remove it.
            return RemoveLoginAsync(user, login.LoginProvider, login.ProviderKey, CancellationToken.None);
        }


        /// <summary>
        /// Returns the logins for a user.
        /// </summary>
        /// <param name="user">The user whose logins should be retrieved.</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        public async Task<IList<identity::UserLoginInfo>> GetLoginsAsync(TUser user)
        {
            // Each login is copied into the older UserLoginInfo from provider and key only, and
            // the display name is dropped. ToList builds a new list with one entry per login
            // returned.
            return (await GetLoginsAsync(user, CancellationToken.None))
                .Select((x) => new identity::UserLoginInfo(x.LoginProvider, x.ProviderKey))
                .ToList();
        }


        /// <summary>
        /// Returns the user for the login if it exists. Login provider is supposed to be one of has been initialized by <see cref="ExternalAuthenticationHelper.RegisterExternalAuthenticationProvider(string, Microsoft.Owin.Security.AuthenticationMode)" />.
        /// </summary>
        /// <param name="login">The login to look for.</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        public Task<TUser> FindAsync(identity::UserLoginInfo login)
        {
            if (login == null)
            {
                throw new ArgumentNullException(nameof(login));
            }

            // The older external sign-in finds its user here by the provider and key pair.
            return FindByLoginAsync(login.LoginProvider, login.ProviderKey, CancellationToken.None);
        }


        /// <summary>
        /// Sets the security stamp for a user.
        /// </summary>
        /// <param name="user">The user whose security stamp should be set.</param>
        /// <param name="stamp">The security stamp to set.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public Task SetSecurityStampAsync(TUser user, string stamp)
        {
            // ApplicationUser maps SecurityStamp to and from UserInfo.UserSecurityStamp. The older
            // UserManager writes a new stamp here after password, login or e-mail changes, which
            // lets stamp validation reject cookies issued before the change.
            return SetSecurityStampAsync(user, stamp, CancellationToken.None);
        }


        /// <summary>
        /// Get the security stamp for a user, this is part of <see cref="identity::IUserSecurityStampStore{TUser, TKey}"/>
        /// </summary>
        /// <param name="user">The user whose security stamp should be returned.</param>
        /// <returns>The task object containing result of the asynchronous operation.</returns>
        public Task<string> GetSecurityStampAsync(TUser user)
        {
            // The older stamp validator compares this value with the stamp carried in the sign-in
            // cookie.
            return GetSecurityStampAsync(user, CancellationToken.None);
        }

        #endregion
    }
}
