/*
 * Turns a CMSNotModifiedResult into a bare 304 status result; the base executor sets the cache
 * headers first, then this class's SetHeaders adds the content type, and only then is the status
 * result executed.
 */
using CMS.Base.Routing;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Headers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Net.Http.Headers;

namespace CMS.AspNetCore.Platform.Routing;

/// <summary>
/// Implement result handling for <see cref="CMSNotModifiedResult"/>.
/// </summary>
internal class NotModifiedResultExecutor : ActionResultExecutorBase
{
    /// <inheritdoc/>
    protected override void SetHeaders(ResponseHeaders typedHeaders, CMSActionResult cmsActionResult)
    {
        var notModifiedResult = (CMSNotModifiedResult)cmsActionResult;

        // A null or empty ContentType leaves the existing Content-Type header as it is.
        if (!string.IsNullOrEmpty(notModifiedResult.ContentType))
        {
            typedHeaders.ContentType = new MediaTypeHeaderValue(notModifiedResult.ContentType);
        }
    }


    /// <inheritdoc/>
    public sealed override bool CanExecute(CMSActionResult cmsActionResult) => cmsActionResult is CMSNotModifiedResult;


    /// <inheritdoc/>
    protected sealed override IActionResult MapToActionResult(CMSActionResult cmsActionResult) =>
        new StatusCodeResult(StatusCodes.Status304NotModified);
}
