using CMS.AspNetCore.Platform.Internal;
using CMS.AspNetCore.Platform.Routing.Internal;
using CMS.Base.Internal;
using CMS.Base.Routing;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Headers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Routing;
using Microsoft.Net.Http.Headers;

namespace CMS.AspNetCore.Platform.Routing;

/// <summary>
/// Base class for <see cref="IActionResultExecutor"/>.
/// </summary>
internal abstract class ActionResultExecutorBase : IActionResultExecutor
{
    private static readonly RouteData EmptyRouteData = new RouteData();
    private static readonly ActionDescriptor EmptyActionDescriptor = new ActionDescriptor();


    /// <summary>
    /// Creates an action result for a core response.
    /// </summary>
    /// <param name="httpContext">The HTTP context</param>
    /// <param name="cmsActionResult">The interface provides the basic data for the response.</param>
    /// <remarks>Called from the <see cref="ActionResultMiddleware"/> to complete the response.</remarks>
    /// <example>
    /// <see cref="ContentResultExecutor"/>
    /// <see cref="PhysicalFileResultExecutor"/>
    /// </example>
    public Task ExecuteAsync(HttpContext httpContext, CMSActionResult cmsActionResult)
    {
        var typedHeaders = httpContext.Response.GetTypedHeaders();

        SetCacheHeaders(typedHeaders, cmsActionResult);
        SetHeaders(typedHeaders, cmsActionResult);

        var actionResult = MapToActionResult(cmsActionResult);

        var routeData = httpContext.GetRouteData() ?? EmptyRouteData;
        var actionContext = new ActionContext(httpContext, routeData, EmptyActionDescriptor);

        return actionResult.ExecuteResultAsync(actionContext);
    }


    /// <summary>
    /// If the <paramref name="typedHeaders"/> have not already been set,
    /// set the necessary headers based on the provided <paramref name="cmsActionResult"/>
    /// </summary>
    /// <param name="typedHeaders"></param>
    /// <param name="cmsActionResult"></param>
    private void SetCacheHeaders(ResponseHeaders typedHeaders, CMSActionResult cmsActionResult)
    {
        if (cmsActionResult.ForceCaching.HasValue && cmsActionResult.ForceCaching.Value)
        {
            typedHeaders.SetNoStore(false);
            typedHeaders.SetCacheability(HttpCacheability.Public);
            typedHeaders.SetRevalidation(HttpCacheRevalidation.AllCaches);
        }
        else
        {
            if (cmsActionResult.NoStore)
            {
                typedHeaders.SetNoStore();
            }

            if (cmsActionResult.Cacheability.HasValue)
            {
                typedHeaders.SetCacheability(cmsActionResult.Cacheability.Value);
            }

            if (cmsActionResult.CacheRevalidation.HasValue)
            {
                typedHeaders.SetRevalidation(cmsActionResult.CacheRevalidation.Value);
            }
        }

        if (cmsActionResult.Expires.HasValue)
        {
            typedHeaders.Expires = cmsActionResult.Expires.Value.ToUniversalTime();
        }

        if (cmsActionResult.LastModified.HasValue)
        {
            typedHeaders.LastModified = cmsActionResult.LastModified.Value.ToUniversalTime();
        }

        if (cmsActionResult is ICMSEntityTagActionResult cmsEntityTagByteResult
            && !string.IsNullOrEmpty(cmsEntityTagByteResult.EntityTag)
            && !(cmsActionResult is CMSFileResult))
        {
            typedHeaders.ETag = new EntityTagHeaderValue(cmsEntityTagByteResult.EntityTag);
        }
    }


    /// <summary>
    /// Set HTTP headers.
    /// </summary>
    /// <param name="typedHeaders">The HTTP headers.</param>
    /// <param name="cmsActionResult">The interface provides the basic data for the response.</param>
    /// <remarks>Implementation depends on the <paramref name="cmsActionResult"/> type.</remarks>
    /// <example>
    /// The <see cref="PhysicalFileResultExecutor"/> sets the Content-Disposition header.
    /// </example>
    protected virtual void SetHeaders(ResponseHeaders typedHeaders, CMSActionResult cmsActionResult)
    {
    }


    /// <summary>
    /// Provides a corresponding Core HTTP action result.
    /// </summary>
    /// <param name="cmsActionResult">The interface provides the basic data for the response.</param>
    /// <remarks>Implementation depends on the type of <paramref name="cmsActionResult"/>.</remarks>
    protected abstract IActionResult MapToActionResult(CMSActionResult cmsActionResult);


    #region "IActionResultExecutor"

    /// <inheritdoc/>
    public abstract bool CanExecute(CMSActionResult cmsActionResult);

    #endregion
}
