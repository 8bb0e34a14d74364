using CMS.Membership;

using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace Kentico.Membership
{
	/// <summary>
	/// Implements user manager by extending <see cref="UserManager{TUser}"/>.
	/// </summary>
	/// <typeparam name="TUser">Type of user to be handled by this instance of user manager.</typeparam>
	public class ApplicationUserManager<TUser> : UserManager<TUser>
        where TUser : ApplicationUser
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationUserManager{TUser}" /> class.
        /// </summary>
        public ApplicationUserManager(
            IUserStore<TUser> store,
            IOptionsSnapshot<IdentityOptions> optionsAccessor,
            IPasswordHasher<TUser> passwordHasher,
            IEnumerable<IUserValidator<TUser>> userValidators,
            IEnumerable<IPasswordValidator<TUser>> passwordValidators,
            ILookupNormalizer keyNormalizer,
            IdentityErrorDescriber errors,
            IServiceProvider services,
            ILogger<UserManager<TUser>> logger)
            : base(store, optionsAccessor, passwordHasher, userValidators, passwordValidators, keyNormalizer, errors, services, logger)
        {

        }


        /// <summary>
        /// Returns an email confirmation token for the specified user. Ensures there are no registered extensions before email confirmation is sent.
        /// Extensions registration is made by <see cref="Kentico.Membership.EmailConfirmationExtensionDefinitionRegister.RegisterBeforeConfirmationSent(Action{int})"/>.
        /// </summary>
        /// <param name="user">The user to generate an email confirmation token for.</param>
        /// <remarks> The task object containing result of the asynchronous operation, the email confirmation token for the specified user.</remarks>
        public override Task<string> GenerateEmailConfirmationTokenAsync(TUser user)
        {
            // Every registered action runs before the token is generated, in the register's order
            // and for every manager instance. If an action throws, the remaining actions are
            // skipped and no token is produced.
            foreach (EmailConfirmationExtensionDefinition definition in EmailConfirmationExtensionDefinitionRegister.Instance.Items)
            {
                // Definitions without an action are skipped. Only the user id is passed, and a
                // null user fails here on reading Id, before the base method runs.
                definition.BeforeConfirmationSentAction?.Invoke(user.Id);
            }

            return base.GenerateEmailConfirmationTokenAsync(user);
        }
    }
}
