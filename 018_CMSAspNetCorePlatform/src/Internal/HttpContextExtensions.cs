/*
 * Wraps an ASP.NET Core HttpContext in a new HttpContextImpl on each call, returned as
 * IHttpContext.
 */
using CMS.Base.Internal;

using Microsoft.AspNetCore.Http;

namespace CMS.AspNetCore.Platform.Internal;

public static class HttpContextExtensions
{
    public static IHttpContext GetProxy(this HttpContext httpContext)
    {
        return new HttpContextImpl(httpContext);
    }
}
