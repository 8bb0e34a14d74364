using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Kentico.Web.Mvc
{
    /// <summary>
    /// View data extensions of the form component views.
    /// </summary>
    public static class ViewDataDictionaryExtensions
    {
        /// <summary>
        /// View data key of the HTML attributes the form field hands to its editor.
        /// </summary>
        public const string EDITOR_HTML_ATTRIBUTES_KEY = "Kentico.Web.Mvc.EditorHtmlAttributes";


        /// <summary>
        /// Returns a new dictionary of the HTML attributes the form field hands to the component's editor,
        /// so a view may change it without touching the field's own copy. Keys ignore case.
        /// </summary>
        public static IDictionary<string, object> GetEditorHtmlAttributes(this ExtensionPoint<ViewDataDictionary> viewData)
        {
            var attributes = viewData.Target[EDITOR_HTML_ATTRIBUTES_KEY] as IDictionary<string, object>;

            return attributes == null
                ? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                : new Dictionary<string, object>(attributes, StringComparer.OrdinalIgnoreCase);
        }
    }
}
