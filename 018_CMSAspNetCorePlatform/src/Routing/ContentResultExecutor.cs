/*
 * Maps a CMSContentResult to an MVC ContentResult that carries its content and content type; the
 * base executor sets the cache headers before this mapping runs.
 */
using CMS.Base.Routing;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace CMS.AspNetCore.Platform.Routing;

/// <summary>
/// Implement result handling for <see cref="CMSContentResult"/>.
/// </summary>
internal class ContentResultExecutor : ActionResultExecutorBase
{
    /// <inheritdoc/>
    public sealed override bool CanExecute(CMSActionResult cmsActionResult) => cmsActionResult is CMSContentResult;


    /// <inheritdoc/>
    protected sealed override IActionResult MapToActionResult(CMSActionResult cmsActionResult)
    {
        // The cast relies on the middleware choosing this executor only after CanExecute matched.
        var cmsContentResult = (CMSContentResult)cmsActionResult;

        // A null StatusCode becomes 200 OK.
        return new ContentResult
        {
            Content = cmsContentResult.Content,
            ContentType = cmsContentResult.ContentType,
            StatusCode = cmsContentResult.StatusCode ?? StatusCodes.Status200OK
        };
    }
}
