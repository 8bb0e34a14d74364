using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Mvc.Html;

using Kentico.Web.Mvc;

namespace Kentico
{
    /// <summary>
    /// Forms whose response replaces a part of the page.
    /// </summary>
    public static class UpdatableFormExtensions
    {
        /// <summary>
        /// Writes the opening tag of a form posted by the POST method; disposing the result closes it.
        /// </summary>
        /// <param name="htmlHelper">Extension point of the HTML helper.</param>
        /// <param name="formId">ID of the form.</param>
        /// <param name="targetElementId">ID of the element which the response replaces.</param>
        /// <param name="onBeforeSubmit">Name of a script function called before the form is posted.</param>
        /// <param name="onAfterSubmit">Name of a script function called after the response is shown.</param>
        /// <param name="onSubmitError">Name of a script function called when the post fails.</param>
        /// <param name="htmlAttributes">Further attributes of the form, such as its action.</param>
        public static MvcForm BeginUpdatableForm<TModel>(this ExtensionPoint<HtmlHelper<TModel>> htmlHelper, string formId, string targetElementId,
            string onBeforeSubmit, string onAfterSubmit, string onSubmitError, IDictionary<string, object> htmlAttributes)
        {
            var viewContext = htmlHelper.Target.ViewContext;
            var form = new TagBuilder("form");
            form.MergeAttributes(htmlAttributes);
            form.MergeAttribute("id", formId, true);
            form.MergeAttribute("method", "post", true);
            form.MergeAttribute("data-ktc-target-id", targetElementId);
            MergeIfSet(form, "data-ktc-onbeforesubmit", onBeforeSubmit);
            MergeIfSet(form, "data-ktc-onaftersubmit", onAfterSubmit);
            MergeIfSet(form, "data-ktc-onsubmiterror", onSubmitError);

            viewContext.Writer.Write(form.ToString(TagRenderMode.StartTag));
            viewContext.FormContext = new FormContext();

            return new MvcForm(viewContext);
        }


        private static void MergeIfSet(TagBuilder tag, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                tag.MergeAttribute(name, value);
            }
        }
    }
}
