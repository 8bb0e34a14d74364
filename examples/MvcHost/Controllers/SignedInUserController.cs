using System.Web.Http;

namespace MvcHost.Controllers
{
    /// <summary>
    /// Web API controller served through the CMS API controller manager: the name of the user signed in by the request's cookie.
    /// </summary>
    public class SignedInUserController : ApiController
    {
        public string Get()
        {
            return User.Identity.IsAuthenticated ? User.Identity.Name : null;
        }
    }
}
