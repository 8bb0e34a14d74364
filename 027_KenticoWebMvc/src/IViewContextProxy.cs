using System.Collections.Generic;
using System.Web.Mvc;

namespace Kentico.Web.Mvc
{
    /// <summary>
    /// Proxy interface of <see cref="ViewContext"/> for memory optimization
    /// </summary>
    internal interface IViewContextProxy
    {
        /// <summary>
        /// Gets or sets the client validation enabled flag.
        /// </summary>
        bool ClientValidationEnabled { get; set; }

        /// <summary>
        /// Gets or sets the unobtrusive JavaScript enabled flag.
        /// </summary>
        bool UnobtrusiveJavaScriptEnabled { get; set; }

        /// <summary>
        /// Gets the parent action view data.
        /// </summary>
        IViewDataDictionaryProxy ParentActionViewData { get; }

        /// <summary>
        /// Gets the dictionary of route data values.
        /// </summary>
        IDictionary<string, object> RouteDataValues { get; }

        /// <summary>
        /// Gets the view data dictionary.
        /// </summary>
        IViewDataDictionaryProxy ViewData { get; }

        /// <summary>
        /// Renders an HTML content to its text writer.
        /// </summary>
        /// <param name="htmlContent">The HTML content.</param>
        void WriteHtmlContent(IHtmlContentProxy htmlContent);

        /// <summary>
        /// Renders an encoded HTML markup to its TextWriter.
        /// </summary>
        /// <param name="encodedHtml">The encoded HTML markup.</param>
        void WriteHtmlContent(string encodedHtml);
    }
}
