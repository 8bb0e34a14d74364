using CMS.Base.Routing;

using Microsoft.AspNetCore.Mvc;

namespace CMS.AspNetCore.Platform.Routing;

/// <summary>
/// Implement processing of file content from <see cref="CMSFileContentResult"/>.
/// </summary>
internal class FileContentResultExecutor : FileResultExecutorBase
{
    /// <inheritdoc/>
    public sealed override bool CanExecute(CMSActionResult cmsActionResult) => cmsActionResult is CMSFileContentResult;


    /// <summary>
    /// Returns a native Core action result.
    /// </summary>
    /// <param name="cmsFileResult">The interface provides the basic data for processing a file operation.</param>
    protected sealed override FileResult GetFileResult(CMSFileResult cmsFileResult)
    {
        var fileContentResult = (CMSFileContentResult)cmsFileResult;
        return new FileContentResult(fileContentResult.FileContents, fileContentResult.ContentType);
    }
}
