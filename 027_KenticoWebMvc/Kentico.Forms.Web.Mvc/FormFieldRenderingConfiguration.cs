using System.Collections.Generic;

namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// How a form field is rendered around its component.
    /// </summary>
    public class FormFieldRenderingConfiguration
    {
        /// <summary>
        /// Gets or sets the HTML attributes handed to the component's editor.
        /// </summary>
        public IDictionary<string, object> EditorHtmlAttributes
        {
            get;
            set;
        }
    }
}

