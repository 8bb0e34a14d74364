/*
 * Returns the CMS wrapper for the current request, creating it once and storing it in the
 * request's Items. Every caller during that request therefore gets the same instance, and outside
 * a request the method returns null.
 */
using CMS.Base;
using CMS.Base.Internal;

using Microsoft.AspNetCore.Http;

namespace CMS.AspNetCore.Platform
{
    internal class HttpContextRetrieverImpl : IHttpContextRetriever
    {
        private const string KEY = "Kentico_HttpContextRetrieverImpl";

        private readonly IHttpContextAccessor mHttpContextAccessor;


        public HttpContextRetrieverImpl(IHttpContextAccessor httpContextAccessor)
        {
            mHttpContextAccessor = httpContextAccessor;
        }


        public IHttpContext GetContext()
        {
            var httpContext = mHttpContextAccessor.HttpContext;

            if (httpContext == null)
            {
                return null;
            }

            // An entry that is missing, or that is not an IHttpContext, is treated as absent and
            // replaced.
            var result = httpContext.Items[KEY] as IHttpContext;
            if (result == null)
            {
                result = new HttpContextImpl(httpContext);
                httpContext.Items[KEY] = result;
            }

            return result;
        }
    }
}
