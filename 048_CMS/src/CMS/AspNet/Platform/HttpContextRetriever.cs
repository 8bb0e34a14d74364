using System.Web;

using CMS.AspNet.Platform.Internal;
using CMS.Base.Internal;

namespace CMS.AspNet.Platform
{
    /// <summary>
    /// Provides the System.Web context of the current request.
    /// </summary>
    internal class HttpContextRetriever : IHttpContextRetriever
    {
        /// <summary>
        /// Returns the proxy of the current request's context, or null outside a request.
        /// </summary>
        public IHttpContext GetContext()
        {
            var context = HttpContext.Current;

            return (context == null) ? null : new HttpContextWrapper(context).GetProxy();
        }
    }
}
