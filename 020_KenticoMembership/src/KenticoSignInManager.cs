using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin;


namespace Kentico.Membership
{
    /// <summary>
    /// <see cref="User"/> version of <see cref="KenticoSignInManager{TUser}"/>.
    /// </summary>
    public class KenticoSignInManager : KenticoSignInManager<User>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KenticoSignInManager"/> class.
        /// </summary>
        /// <param name="userManager">The user manager.</param>
        /// <param name="authenticationManager">The authentication manager.</param>
        public KenticoSignInManager(KenticoUserManager userManager, Microsoft.Owin.Security.IAuthenticationManager authenticationManager)
            : base(userManager, authenticationManager)
        {
        }


        /// <summary>
        /// Provides a <see cref="KenticoSignInManager"/> instance.
        /// </summary>
        /// <param name="options">The identity factory options.</param>
        /// <param name="context">The owin context to get the authentication from.</param>
        /// <returns>A new instance of the <see cref="KenticoSignInManager"/>.</returns>
        public static KenticoSignInManager Create(IdentityFactoryOptions<KenticoSignInManager> options, IOwinContext context)
        {
            // The options argument is not used. The user manager is taken from the OWIN context by
            // the KenticoUserManager type, so a manager must have been registered under that exact
            // type before this factory runs.
            return new KenticoSignInManager(context.GetUserManager<KenticoUserManager>(), context.Authentication);
        }
    }


    /// <summary>
    /// <see cref="User"/> version of <see cref="KenticoSignInManager{TUser}"/>.
    /// </summary>
    [System.Obsolete("Use Kentico.Membership.KenticoSignInManager instead.")]
    public class SignInManager : KenticoSignInManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SignInManager"/> class.
        /// </summary>
        /// <param name="userManager">The user manager.</param>
        /// <param name="authenticationManager">The authentication manager.</param>
        public SignInManager(UserManager userManager, Microsoft.Owin.Security.IAuthenticationManager authenticationManager) : base(userManager, authenticationManager)
        {
        }


        /// <summary>
        /// Provides a <see cref="SignInManager"/> instance.
        /// </summary>
        /// <param name="options">The identity factory options.</param>
        /// <param name="context">The owin context to get the authentication from.</param>
        /// <returns>A new instance of the <see cref="SignInManager"/>.</returns>
        public static SignInManager Create(IdentityFactoryOptions<SignInManager> options, IOwinContext context)
        {
            // This lookup uses the obsolete UserManager type, so the OWIN context needs a manager
            // registered as UserManager. A manager registered only as KenticoUserManager sits
            // under a different entry and is not found here.
            return new SignInManager(context.GetUserManager<UserManager>(), context.Authentication);
        }
    }
}
