/*
 * Handles CMSDirectActionResult by invoking its action directly instead of producing an MVC
 * result, so no cache or other headers are set here.
 */
using CMS.AspNetCore.Platform.Routing.Internal;
using CMS.Base.Routing;

using Microsoft.AspNetCore.Http;

namespace CMS.AspNetCore.Platform.Routing;

/// <summary>
/// Implement direct processing of actions from <see cref="CMSActionResult"/>.
/// </summary>
internal sealed class DirectActionResultExecutor : IActionResultExecutor
{
    /// <inheritdoc/>
    public bool CanExecute(CMSActionResult cmsActionResult) => cmsActionResult is CMSDirectActionResult;


    /// <inheritdoc/>
    public Task ExecuteAsync(HttpContext httpContext, CMSActionResult cmsActionResult)
    {
        // The cast relies on CanExecute having matched.
        var directActionResult = (CMSDirectActionResult)cmsActionResult;

        directActionResult.Action();

        // The action has already run synchronously, so a completed task is returned.
        return Task.CompletedTask;
    }
}
