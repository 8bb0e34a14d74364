using System.Net;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;

using Kentico.Membership;

using Microsoft.AspNet.Identity.Owin;

namespace MvcHost.Controllers
{
    /// <summary>
    /// Sign-in form post served by the membership's OWIN sign-in manager of the request.
    /// </summary>
    public class AccountController : Controller
    {
        /// <summary>
        /// Signs the user in with the password; answers the sign-in status, 401 unless it succeeded.
        /// </summary>
        [HttpPost]
        public async Task<ActionResult> SignIn(string userName, string password)
        {
            var signInManager = HttpContext.GetOwinContext().Get<KenticoSignInManager>();
            var status = await signInManager.PasswordSignInAsync(userName, password, false, false);
            if (status != SignInStatus.Success)
            {
                Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                Response.TrySkipIisCustomErrors = true;
            }

            return Content(status.ToString());
        }
    }
}
