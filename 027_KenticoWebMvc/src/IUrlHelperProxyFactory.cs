using CMS;

namespace Kentico.Web.Mvc
{
    /// <summary>
    /// Abstraction for creating <see cref="IUrlHelperProxy"/>.
    /// </summary>
    internal interface IUrlHelperProxyFactory
    {
        /// <summary>
        /// Creates a proxy representing ASP.NET Core <c>Microsoft.AspNetCore.Mvc.Routing.IUrlHelper</c> interface.
        /// </summary>
        IUrlHelperProxy Create();
    }
}
