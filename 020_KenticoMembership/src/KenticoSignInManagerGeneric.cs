using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin;
using Microsoft.Owin.Security;


namespace Kentico.Membership
{
    /// <summary>
    /// Implements SignInManager, that uses Kentico membership system.
    /// </summary>
    /// <typeparam name="TUser">Type of user, that should be managed by this instance of <see cref="KenticoSignInManager{TUser}"/>.</typeparam>
    public class KenticoSignInManager<TUser> : SignInManager<TUser, int> where TUser : User
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KenticoSignInManager{TUser}"/> class.
        /// </summary>
        /// <param name="userManager">The user manager.</param>
        /// <param name="authenticationManager">The authentication manager.</param>
        public KenticoSignInManager(KenticoUserManager<TUser> userManager, IAuthenticationManager authenticationManager) : base(userManager, authenticationManager)
        {
        }


        /// <summary>
        /// Provides a <see cref="KenticoSignInManager{TUser}" /> instance.
        /// </summary>
        /// <param name="options">The identity factory options.</param>
        /// <param name="context">The owin context to get the authentication from.</param>
        /// <returns>A new instance of the <see cref="KenticoSignInManager{TUser}" />.</returns>
        public static KenticoSignInManager<TUser> Create(IdentityFactoryOptions<KenticoSignInManager<TUser>> options, IOwinContext context)
        {
            // The options argument is not used. The manager must be registered in the OWIN context
            // under the closed type KenticoUserManager<TUser>. A manager registered under the
            // non-generic KenticoUserManager is keyed by that type instead and is not found here.
            return new KenticoSignInManager<TUser>(context.GetUserManager<KenticoUserManager<TUser>>(), context.Authentication);
        }
    }
}
