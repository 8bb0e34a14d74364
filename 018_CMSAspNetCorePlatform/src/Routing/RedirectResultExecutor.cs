/*
 * Maps a CMSRedirectResult to a see-other result or to an MVC RedirectResult, which is either
 * temporary or permanent.
 */
using CMS.Base.Routing;

using Microsoft.AspNetCore.Mvc;

namespace CMS.AspNetCore.Platform.Routing;

/// <summary>
/// Implement result handling for <see cref="CMSRedirectResult"/>.
/// </summary>
internal class RedirectResultExecutor : ActionResultExecutorBase
{
    /// <inheritdoc/>
    public sealed override bool CanExecute(CMSActionResult cmsActionResult) => cmsActionResult is CMSRedirectResult;


    /// <inheritdoc/>
    protected sealed override IActionResult MapToActionResult(CMSActionResult cmsActionResult)
    {
        var cmsRedirectResult = (CMSRedirectResult)cmsActionResult;
        
        // Permanent takes precedence: SeeOther with Permanent falls through to a permanent
        // redirect, and SeeOther alone gives see other.
        if (cmsRedirectResult.SeeOther && !cmsRedirectResult.Permanent)
        {
            return new SeeOtherResult(cmsRedirectResult.Url);
        }
        
        // Without Permanent this redirect sends 302; with it, 301.
        var redirectResult = new RedirectResult(cmsRedirectResult.Url);

        if (cmsRedirectResult.Permanent)
        {
            redirectResult.Permanent = true;
        }

        return redirectResult;
    }
}
