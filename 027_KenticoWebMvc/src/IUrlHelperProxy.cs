using System.Web;

using CMS;

namespace Kentico.Web.Mvc
{
    /// <summary>
    /// Proxy interface for ASP.NET Core <c>Microsoft.AspNetCore.Mvc.Routing.IUrlHelper</c> interface.
    /// </summary>
    internal interface IUrlHelperProxy
    {
        /// <summary>
        /// Gets the <see cref="HttpContextBase"/> for the executing action.
        /// </summary>
        HttpContextBase HttpContext { get; }

        /// <summary>
        /// Generates a server or absolute URL given a content (file) path.
        /// </summary>
        /// <param name="contentPath">The content (file) path</param>
        /// <returns>The generated URL</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if <paramref name="contentPath" /> is <see langword="null"/> or empty.
        /// </exception>
        string Content(string contentPath);

        /// <summary>
        /// Generates the URL for a request based on the provided routeName, actionName, controllerName
        /// and route values.
        /// </summary>
        /// <param name="routeName">The name of the route that is used to generate URL.</param>
        /// <param name="actionName">The name of the action method.</param>
        /// <param name="controllerName">The name of the controller.</param>
        /// <param name="routeValues">An object that contains route values.</param>
        /// <returns>The generated URL.</returns>
        string RouteUrl(string routeName, string actionName, string controllerName, object routeValues);

        /// <summary>
        /// Generates the URL for a request based on the specified action name, controller name, and route values.
        /// </summary>
        /// <param name="actionName">The name of the action method.</param>
        /// <param name="controllerName">The name of the controller.</param>
        /// <param name="routeValues">An object that contains route values.</param>
        /// <returns>The generated URL.</returns>
        string Action(string actionName, string controllerName, object routeValues);
    }
}
