using System;
using System.Collections.Generic;

namespace Kentico.Forms.Web.Mvc.Internal
{
    /// <summary>
    /// Rendering configurations of the form builder's own screens.
    /// </summary>
    public static class SystemRenderingConfigurations
    {
        /// <summary>
        /// Field of a form item shown for editing in the form builder.
        /// </summary>
        public static FormFieldRenderingConfiguration PreviewField => new FormFieldRenderingConfiguration
        {
            EditorHtmlAttributes = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { { "class", "ktc-form-control" } }
        };


        /// <summary>
        /// Field of the properties tab of a form field.
        /// </summary>
        public static FormFieldRenderingConfiguration PropertiesEditorField => new FormFieldRenderingConfiguration
        {
            EditorHtmlAttributes = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { { "class", "ktc-form-control" } }
        };
    }
}
