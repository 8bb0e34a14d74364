using System.Linq;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

using CMS.Base;
using CMS.DataEngine;
using CMS.WebApi;

using MvcHost.Controllers;

namespace MvcHost
{
    /// <summary>
    /// The web application: starts the CMS application (with its Web API module), the compiled view engine, the Web API
    /// controllers of the API controller manager, the MVC routes and the form values that Mono leaves unvalidated.
    /// </summary>
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            SystemContext.IsWebSite = true;
            CMSApplication.PreInit();
            CMSApplication.Init();

            ViewEngines.Engines.Clear();
            ViewEngines.Engines.Add(new CompiledViewEngine(typeof(ASP._Page_Views_Shared_Kentico_FormBuilder_FormItemEditForm_cshtml).Assembly));

            ApiControllerManager.Current.RegisterController(typeof(SignedInUserController));
            GlobalConfiguration.Configure(config => config.Routes.MapHttpRoute("DefaultApi", "api/{controller}"));
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}", new { action = "Index" });

            int formFactory = ValueProviderFactories.Factories.IndexOf(ValueProviderFactories.Factories.OfType<System.Web.Mvc.FormValueProviderFactory>().Single());
            ValueProviderFactories.Factories[formFactory] = new FormValueProviderFactory();
        }
    }
}
