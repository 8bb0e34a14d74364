using System;

namespace Kentico.Web.Mvc
{
    /// <summary>
    /// Represents a form tag in an HTML Razor view.
    /// </summary>
    public interface IMvcFormProxy : IDisposable
    {
        /// <summary>
        /// Adds content to be rendered at the end of the form.
        /// </summary>
        void AddEndFormContent(IHtmlContentProxy htmlContent);
    }
}
