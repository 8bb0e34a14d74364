using CMS.Base.Routing;

using Microsoft.AspNetCore.Http;

namespace CMS.AspNetCore.Platform.Routing.Internal;

/// <summary>
/// Implement result handling for <see cref="CMSActionResult"/>.
/// </summary>
public interface IActionResultExecutor
{
    /// <summary>
    /// Determines whether the <paramref name="cmsActionResult"/> can be processed.
    /// </summary>
    /// <param name="cmsActionResult">The interface provides the basic data for the response.</param>
    bool CanExecute(CMSActionResult cmsActionResult);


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
    Task ExecuteAsync(HttpContext httpContext, CMSActionResult cmsActionResult);
}
