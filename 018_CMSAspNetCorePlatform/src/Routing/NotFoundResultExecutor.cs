using CMS.Base.Routing;

using Microsoft.AspNetCore.Mvc;

namespace CMS.AspNetCore.Platform.Routing;

/// <summary>
/// Implement result handling for <see cref="CMSNotFoundResult"/>.
/// </summary>
internal class NotFoundResultExecutor : ActionResultExecutorBase
{
    /// <inheritdoc/>
    public sealed override bool CanExecute(CMSActionResult cmsActionResult) => cmsActionResult is CMSNotFoundResult;


    /// <inheritdoc/>
    protected sealed override IActionResult MapToActionResult(CMSActionResult cmsActionResult) => new NotFoundResult();
}
