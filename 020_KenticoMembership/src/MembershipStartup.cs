using CMS.SiteProvider;

using Microsoft.AspNet.Identity.Owin;

using Owin;

namespace Kentico.Membership
{
    /// <summary>
    /// OWIN start-up of the membership: each request gets its user manager for the users of the current site and its
    /// sign-in manager over that user manager.
    /// </summary>
    public class MembershipStartup
    {
        /// <summary>
        /// Registers the user manager and the sign-in manager in the OWIN context of each request.
        /// </summary>
        /// <param name="app">Application builder</param>
        public void Configuration(IAppBuilder app)
        {
            app.CreatePerOwinContext(() => new KenticoUserManager(new KenticoUserStore(SiteContext.CurrentSiteName)));
            app.CreatePerOwinContext<KenticoSignInManager>(KenticoSignInManager.Create);
        }
    }
}
