using Kentico.Membership;

using Microsoft.AspNet.Identity;
using Microsoft.Owin.Security.Cookies;

using Owin;

namespace MvcHost
{
    /// <summary>
    /// OWIN start-up of the web application (appSettings owin:AppStartup): the membership's user and sign-in managers
    /// of each request, and the cookie that keeps the user that the sign-in manager signed in.
    /// </summary>
    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            new MembershipStartup().Configuration(app);
            app.UseCookieAuthentication(new CookieAuthenticationOptions { AuthenticationType = DefaultAuthenticationTypes.ApplicationCookie });
        }
    }
}
