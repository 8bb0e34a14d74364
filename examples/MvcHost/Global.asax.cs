using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

using CMS.Base;
using CMS.DataEngine;

namespace MvcHost
{
    /// <summary>
    /// The web application: starts the CMS application, the compiled view engine and the MVC routes.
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

            RouteTable.Routes.MapRoute("Default", "{controller}/{action}", new { action = "Index" });
        }
    }
}
