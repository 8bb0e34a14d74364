using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Routing;

using MvcHost;

namespace ASP.Tests
{
    /// <summary>
    /// Renders a compiled view, found by the host's view engine, into a string with a view context made for the test.
    /// </summary>
    internal static class ViewRenderer
    {
        private static readonly CompiledViewEngine engine = new CompiledViewEngine(typeof(SelectorItemsPage).Assembly);


        static ViewRenderer()
        {
            // Outside a hosted application the context maps configuration paths under this virtual
            // root and folder (the anti-forgery token of the form item edit form needs both).
            engine.ViewLocationCache = DefaultViewLocationCache.Null;
            System.AppDomain.CurrentDomain.SetData(".appVPath", "/");
            System.AppDomain.CurrentDomain.SetData(".appPath", Path.GetTempPath());
            ViewEngines.Engines.Clear();
            ViewEngines.Engines.Add(engine);
        }


        public static string Render(string viewPath, object model, ViewDataDictionary viewData = null, IPrincipal user = null)
        {
            var writer = new StringWriter();
            // The anti-forgery token of the form item edit form reads the current context.
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("/", Path.GetTempPath(), "", "", new StringWriter()));
            HttpContext.Current.User = user;
            var httpContext = new HttpContextWrapper(HttpContext.Current);
            var routeData = new RouteData();
            routeData.Values["controller"] = "Test";
            var controllerContext = new ControllerContext(httpContext, routeData, new EmptyController());

            viewData = viewData ?? new ViewDataDictionary();
            viewData.Model = model;
            var view = engine.FindPartialView(controllerContext, viewPath, false).View;
            view.Render(new ViewContext(controllerContext, view, viewData, new TempDataDictionary(), writer), writer);

            return writer.ToString();
        }


        private class EmptyController : Controller
        {
        }
    }
}
