using CMS.Base.Routing;

using Microsoft.AspNetCore.Http.Headers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Net.Http.Headers;

namespace CMS.AspNetCore.Platform.Routing;

/// <summary>
/// Base class for executors processing files.
/// </summary>
internal abstract class FileResultExecutorBase : ActionResultExecutorBase
{
    /// <inheritdoc/>
    protected sealed override void SetHeaders(ResponseHeaders typedHeaders, CMSActionResult cmsActionResult)
    {
        var cmsFileResult = (CMSFileResult)cmsActionResult;

        typedHeaders.Headers["Content-Disposition"] = cmsFileResult.ContentDisposition.ToString();
    }


    /// <inheritdoc/>
    protected sealed override IActionResult MapToActionResult(CMSActionResult cmsActionResult)
    {
        var cmsFileResult = (CMSFileResult)cmsActionResult;
        var fileResult = GetFileResult(cmsFileResult);
        fileResult.EnableRangeProcessing = cmsFileResult.EnableRangeProcessing;

        if (!string.IsNullOrEmpty(cmsFileResult.EntityTag))
        {
            fileResult.EntityTag = new EntityTagHeaderValue(cmsFileResult.EntityTag);
        }

        fileResult.LastModified = cmsFileResult.LastModified?.ToUniversalTime();

        return fileResult;
    }


    /// <summary>
    /// Returns the native result of the execution in the Core.
    /// </summary>
    /// <param name="cmsFileResult">The interface provides the basic data for the response.</param>
    /// <remarks>Implementation depends on the type of <paramref name="cmsFileResult"/>.</remarks>
    protected abstract FileResult GetFileResult(CMSFileResult cmsFileResult);
}
