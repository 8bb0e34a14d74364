using System;

using CMS.Helpers;
using CMS.Membership;

using Microsoft.AspNetCore.Identity;


namespace Kentico.Membership
{
	/// <summary>
	/// Implements password hasher for ASP.NET Identity framework.
	/// It uses Kentico API to hash password.
	/// </summary>
	public class PasswordHasher<TUser> : IPasswordHasher<TUser> where TUser : ApplicationUser
    {
        /// <summary>
        /// Hashes password using the salt of the stored user, or the user's new GUID for a user not yet created.
        /// </summary>
        /// <param name="user">User for which to hash password.</param>
        /// <param name="password">Password to be hashed.</param>
        public string HashPassword(TUser user, string password)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            // Takes salt from user if available to keep the hashed values from single password same before and after
            // reset or change. Otherwise Identity authentication will fail after the password is changed / reset using any method.
            string salt;

            // The stored record is found by Id. A user not yet saved has no record, which is how a
            // new user is told apart.
            UserInfo userInfo = UserInfo.Provider.Get(user.Id);

            // Generate new salt when creating user
            if (userInfo == null)
            {
                // ASP.NET system requires this to be unique for each user
                user.GUID = Guid.NewGuid();
                // This has a side effect: the model gets a new GUID and its text becomes the salt.
                // Hashing twice before the user is saved therefore gives two different salts.
                salt = user.GUID.ToString();
            }
            else
            {
                // Existing users keep their stored salt, so a changed or reset password is hashed
                // with the same salt as before.
                salt = userInfo.UserSalt;
            }

            return UserInfoProvider.GetPasswordHash(password, UserInfoProvider.NewPasswordFormat, salt);
        }


        /// <summary>
        /// Verifies that hashed password correspond to the original password and matches other security-validation criteria.
        /// </summary>
        /// <param name="user">User for which to check password.</param>
        /// <param name="hashedPassword">Hashed password.</param>
        /// <param name="providedPassword">Password to be checked.</param>
        /// <returns><see cref="PasswordVerificationResult.Success"/> or <see cref="PasswordVerificationResult.Failed"/></returns>
        public PasswordVerificationResult VerifyHashedPassword(TUser user, string hashedPassword, string providedPassword)
        {
            if (user == null)
            {
                return PasswordVerificationResult.Failed;
            }

            // Verification looks up the user by UserName, while HashPassword looks up by Id.
            UserInfo userInfo = UserInfo.Provider.Get(user.UserName);

            // Public, external and domain accounts always fail here, whatever password is given.
            if ((userInfo == null) || userInfo.IsPublic() || userInfo.IsExternal || userInfo.UserIsDomain)
            {
                return PasswordVerificationResult.Failed;
            }

            // Only Success or Failed is ever returned, never SuccessRehashNeeded, so the newer
            // UserManager never rehashes a stored hash after a check.
            if (!UserInfoProvider.ValidateUserPasswordHash(userInfo, hashedPassword, providedPassword))
            {
                return PasswordVerificationResult.Failed;
            }

            return PasswordVerificationResult.Success;
        }
    }
}
