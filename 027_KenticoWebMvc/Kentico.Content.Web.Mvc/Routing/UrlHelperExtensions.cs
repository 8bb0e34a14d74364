using System;
using System.Web.Mvc;

using Kentico.Web.Mvc;

namespace Kentico.Content.Web.Mvc.Routing
{
    /// <summary>
    /// URLs of the form builder.
    /// </summary>
    public static class UrlHelperExtensions
    {
        /// <summary>
        /// Returns the URL which validates the properties of a form field.
        /// </summary>
        /// <param name="urlHelper">Extension point of the URL helper.</param>
        /// <param name="instanceIdentifier">Identifier of the field instance.</param>
        /// <param name="typeIdentifier">Identifier of the field's component type.</param>
        /// <param name="formId">ID of the form.</param>
        /// <param name="formFieldName">Name of the field.</param>
        public static string GetValidatePropertiesUrl(this ExtensionPoint<UrlHelper> urlHelper, Guid instanceIdentifier, string typeIdentifier, int formId, string formFieldName)
        {
            return urlHelper.Target.Action("ValidateProperties", "FormBuilder", new { instanceIdentifier, typeIdentifier, formId, formFieldName });
        }
    }
}
