using System;
using System.Threading.Tasks;

using Microsoft.AspNet.Identity;

namespace Kentico.Membership
{
    /// <summary>
    /// Manages the users of a site through ASP.NET Identity 2. Passwords are hashed and verified like the CMS does, through
    /// <see cref="PasswordHasher{TUser}"/>.
    /// </summary>
    /// <typeparam name="TUser">User type</typeparam>
    public class KenticoUserManager<TUser> : Microsoft.AspNet.Identity.UserManager<TUser, int>
        where TUser : User
    {
        #region "Variables"

        private readonly PasswordHasher<TUser> mPasswordHasher = new PasswordHasher<TUser>();

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="store">User store</param>
        public KenticoUserManager(IUserStore<TUser, int> store)
            : base(store)
        {
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Validates the new password, then stores its CMS hash and a new security stamp.
        /// </summary>
        /// <param name="passwordStore">Password store</param>
        /// <param name="user">User</param>
        /// <param name="newPassword">New password</param>
        protected override async Task<IdentityResult> UpdatePassword(IUserPasswordStore<TUser, int> passwordStore, TUser user, string newPassword)
        {
            var result = (PasswordValidator == null) ? IdentityResult.Success : await PasswordValidator.ValidateAsync(newPassword);
            if (!result.Succeeded)
            {
                return result;
            }

            await passwordStore.SetPasswordHashAsync(user, mPasswordHasher.HashPassword(user, newPassword));
            if (passwordStore is IUserSecurityStampStore<TUser, int> stampStore)
            {
                await stampStore.SetSecurityStampAsync(user, Guid.NewGuid().ToString());
            }

            return IdentityResult.Success;
        }


        /// <summary>
        /// True if the password matches the stored CMS hash of the user.
        /// </summary>
        /// <param name="store">Password store</param>
        /// <param name="user">User</param>
        /// <param name="password">Password</param>
        protected override async Task<bool> VerifyPasswordAsync(IUserPasswordStore<TUser, int> store, TUser user, string password)
        {
            string hash = await store.GetPasswordHashAsync(user);

            return mPasswordHasher.VerifyHashedPassword(user, hash, password) == Microsoft.AspNetCore.Identity.PasswordVerificationResult.Success;
        }

        #endregion
    }
}
