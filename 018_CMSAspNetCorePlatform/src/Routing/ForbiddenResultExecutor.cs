using CMS.Base.Routing;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace CMS.AspNetCore.Platform.Routing;

/// <summary>
/// Implement result handling for <see cref="CMSForbiddenResult"/>.
/// </summary>
internal class ForbiddenResultExecutor : ActionResultExecutorBase
{
    /// <inheritdoc/>
    public sealed override bool CanExecute(CMSActionResult cmsActionResult) => cmsActionResult is CMSForbiddenResult;


    /// <inheritdoc/>
    protected sealed override IActionResult MapToActionResult(CMSActionResult cmsActionResult) =>
        new StatusCodeResult(StatusCodes.Status403Forbidden);
}
