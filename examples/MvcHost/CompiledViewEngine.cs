using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;
using System.Web.WebPages;

namespace MvcHost
{
    /// <summary>
    /// View engine of compiled Razor views: finds a view by the virtual path in its <see cref="PageVirtualPathAttribute"/>.
    /// </summary>
    public class CompiledViewEngine : VirtualPathProviderViewEngine
    {
        private readonly Dictionary<string, Type> mViews;


        /// <summary>
        /// Creates the engine of the views compiled into the given assemblies.
        /// </summary>
        public CompiledViewEngine(params Assembly[] assemblies)
        {
            mViews = assemblies.SelectMany(assembly => assembly.GetTypes())
                               .Where(type => typeof(WebViewPage).IsAssignableFrom(type) && !type.IsAbstract)
                               .Select(type => new { type, attribute = type.GetCustomAttribute<PageVirtualPathAttribute>() })
                               .Where(view => view.attribute != null)
                               .ToDictionary(view => view.attribute.VirtualPath, view => view.type, StringComparer.OrdinalIgnoreCase);

            ViewLocationFormats = PartialViewLocationFormats = MasterLocationFormats = new[] { "~/Views/{1}/{0}.cshtml", "~/Views/Shared/{0}.cshtml" };
            AreaViewLocationFormats = AreaPartialViewLocationFormats = AreaMasterLocationFormats = new string[0];
        }


        protected override bool FileExists(ControllerContext controllerContext, string virtualPath) => mViews.ContainsKey(virtualPath);


        protected override IView CreatePartialView(ControllerContext controllerContext, string partialPath) => new CompiledView(mViews[partialPath], partialPath);


        protected override IView CreateView(ControllerContext controllerContext, string viewPath, string masterPath) => new CompiledView(mViews[viewPath], viewPath);


        private sealed class CompiledView : IView
        {
            private readonly Type mType;
            private readonly string mVirtualPath;


            public CompiledView(Type type, string virtualPath)
            {
                mType = type;
                mVirtualPath = virtualPath;
            }


            public void Render(ViewContext viewContext, System.IO.TextWriter writer)
            {
                var page = (WebViewPage)Activator.CreateInstance(mType);
                page.VirtualPath = mVirtualPath;
                page.ViewContext = viewContext;
                page.ViewData = viewContext.ViewData;
                page.InitHelpers();
                page.ExecutePageHierarchy(new WebPageContext(viewContext.HttpContext, null, null), writer, null);
            }
        }
    }
}
