using System.Web;

using CMS.Base.Internal;

namespace CMS.AspNet.Platform.Internal
{
    /// <summary>
    /// Wraps the System.Web context of a request in the CMS proxy.
    /// </summary>
    public static class HttpContextExtensions
    {
        /// <summary>
        /// Returns the CMS proxy of the given System.Web context.
        /// </summary>
        /// <param name="httpContext">Context of the request</param>
        public static IHttpContext GetProxy(this HttpContextBase httpContext)
        {
            return new HttpContextImpl(httpContext);
        }
    }
}
