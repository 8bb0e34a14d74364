using System;
using System.Web.Routing;

using CMS;
using CMS.Base.Routing;

namespace Kentico.Web.Mvc
{
    /// <summary>
    /// Proxy interface for ASP.NET Core <c>Microsoft.AspNetCore.Matching.IRouteBuilder</c> interface.
    /// </summary>
    internal interface IRouteBuilderProxy
    {
        /// <summary>
        /// Creates a new <see cref="Route"/> with the given name and URL pattern.
        /// </summary>
        /// <param name="name">The name of the new route, or null to don't set and used name.</param>
        /// <param name="url">The URL pattern of the new route.</param>
        /// <param name="defaults">An object that contains default values for route parameters. The object's properties
        /// represent the names and values of the default values.</param>
        /// <param name="constraints">A set of expressions that specify values that <paramref name="url" /> parameter must satisfy.</param>
        /// <param name="namespaces">A set of namespaces for application.</param>
        Route MapRoute(string name, string url, object defaults = null, object constraints = null, string[] namespaces = null);

        /// <summary>
        /// Creates a new <see cref="Route"/> with the given name and URL pattern. Route handler uses <typeparamref name="TService"/> instance to process the request.
        /// </summary>
        /// <typeparam name="TService">Action result service class.</typeparam>
        /// <param name="url">The URL pattern of the new route.</param>
        /// <param name="defaults">An object that contains default values for route parameters. The object's properties
        /// represent the names and values of the default values.</param>
        /// <param name="constraints">A set of expressions that specify values that <paramref name="url" /> parameter must satisfy.</param>
        Route MapActionResultRoute<TService>(string url, object defaults = null, object constraints = null)
            where TService : class, IActionResultService;

        /// <summary>
        /// Gets if <paramref name="routeName"/> route with has been already added to route collection.
        /// </summary>
        bool RouteExists(string routeName);

        /// <summary>
        /// Registers routes for loading CSS and JS bundles if "ProcessBundle.ashx" HTTP handler is registered.
        /// </summary>
        void AddKenticoHttpHandlerRoutes();
    }
}
