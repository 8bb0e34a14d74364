using System.IO;
using System.Net;
using System.Security.Principal;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Routing;

using Kentico.Web.Mvc.Internal;

using NUnit.Framework;

using IHttpContext = CMS.Base.Internal.IHttpContext;

namespace Kentico.Web.Mvc.Tests
{
    [TestFixture]
    public class AuthorizeProxyAttributeTests
    {
        private class EditorsOnlyAttribute : AuthorizeProxyAttribute
        {
            protected override bool IsAuthorized(IHttpContext httpContext) => httpContext.User.IsInRole("editor");


            protected override string GetUnathorizedMessage() => "Editors only.";
        }


        private class PagesController : Controller
        {
            public ActionResult Edit() => null;
        }


        private static AuthorizationContext Authorize(params string[] roles)
        {
            var httpContext = new HttpContextWrapper(new HttpContext(new SimpleWorkerRequest("/", Path.GetTempPath(), "", "", new StringWriter())));
            httpContext.User = new GenericPrincipal(new GenericIdentity("user"), roles);
            var controllerContext = new ControllerContext(httpContext, new RouteData(), new PagesController());
            var action = new ReflectedControllerDescriptor(typeof(PagesController)).FindAction(controllerContext, "Edit");
            var filterContext = new AuthorizationContext(controllerContext, action);

            new EditorsOnlyAttribute().OnAuthorization(filterContext);

            return filterContext;
        }


        [Test]
        public void OnAuthorization_DeniedThroughProxy_AnswersForbidden()
        {
            var result = Authorize("reader").Result as HttpStatusCodeResult;

            Assert.IsNotNull(result);
            Assert.AreEqual((int)HttpStatusCode.Forbidden, result.StatusCode);
            Assert.AreEqual("Editors only.", result.StatusDescription);
            Assert.IsNull(Authorize("editor").Result);
        }
    }
}
