using CMS.Base.Routing;
using CMS.FileSystemStorage;
using CMS.IO;

using Microsoft.AspNetCore.Mvc;

namespace CMS.AspNetCore.Platform.Routing;

/// <summary>
/// Implement physical file processing from <see cref="CMSPhysicalFileResult"/>.
/// </summary>
internal class PhysicalFileResultExecutor : FileResultExecutorBase
{
    /// <inheritdoc/>
    public sealed override bool CanExecute(CMSActionResult cmsActionResult) => cmsActionResult is CMSPhysicalFileResult;


    /// <summary>
    /// Returns a native Core action result based on whether the file resides on the file system or in a database.
    /// </summary>
    /// <param name="cmsFileResult">The interface provides the basic data for processing a file operation.</param>
    protected sealed override FileResult GetFileResult(CMSFileResult cmsFileResult)
    {
        var cmsPhysicalFileResult = (CMSPhysicalFileResult)cmsFileResult;

        string filePath = cmsPhysicalFileResult.FileName;
        CMS.IO.FileInfo fileInfo = StorageHelper.GetFileInfo(filePath);

        if (fileInfo is FileSystemStorage.FileInfo)
        {
            return new PhysicalFileResult(filePath, cmsFileResult.ContentType);
        }
        else
        {
            return new FileStreamResult(fileInfo.OpenRead(), cmsFileResult.ContentType);
        }
    }
}
