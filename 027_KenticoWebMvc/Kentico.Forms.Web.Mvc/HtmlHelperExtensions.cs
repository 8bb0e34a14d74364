using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;

using Kentico.Web.Mvc;

namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// HTML helper extensions of the form components and the form builder.
    /// </summary>
    public static class HtmlHelperExtensions
    {
        /// <summary>
        /// View data key of the CSS class of the items a selector partial view renders.
        /// </summary>
        public const string DATA_ITEM_CLASS_KEY = "dataItemClass";


        /// <summary>
        /// Renders a form field: the label, the component's view with its inputs named under the field's name,
        /// and the field's validation message.
        /// </summary>
        /// <param name="htmlHelper">Extension point of the HTML helper.</param>
        /// <param name="component">The component of the field.</param>
        /// <param name="configuration">How the field is rendered.</param>
        public static MvcHtmlString FormField<TModel>(this ExtensionPoint<HtmlHelper<TModel>> htmlHelper, FormComponent component, FormFieldRenderingConfiguration configuration)
        {
            var html = htmlHelper.Target;
            var viewData = new ViewDataDictionary(html.ViewData)
            {
                Model = component,
                TemplateInfo = new TemplateInfo { HtmlFieldPrefix = component.Name }
            };
            viewData[ViewDataDictionaryExtensions.EDITOR_HTML_ATTRIBUTES_KEY] = configuration?.EditorHtmlAttributes;

            var label = new TagBuilder("label");
            label.AddCssClass("ktc-control-label");
            label.SetInnerText(component.Label ?? component.Name);
            if (component.Required)
            {
                label.AddCssClass("ktc-required");
            }

            var field = new TagBuilder("div");
            field.AddCssClass("ktc-form-group");
            field.InnerHtml = label.ToString()
                + html.Partial(component.ViewPath, component, viewData).ToHtmlString()
                + html.ValidationMessage(component.Name, new { @class = "ktc-field-validation-error" })?.ToHtmlString();

            return MvcHtmlString.Create(field.ToString());
        }


        /// <summary>
        /// Renders a form field for each component.
        /// </summary>
        public static MvcHtmlString FormFields<TModel>(this ExtensionPoint<HtmlHelper<TModel>> htmlHelper, IEnumerable<FormComponent> components, FormFieldRenderingConfiguration configuration)
        {
            return MvcHtmlString.Create(String.Concat(components.Select(component => htmlHelper.FormField(component, configuration).ToHtmlString())));
        }


        /// <summary>
        /// Renders the model state errors of the given components as a list, each prefixed by its field's label.
        /// </summary>
        public static MvcHtmlString ValidationSummary<TModel>(this ExtensionPoint<HtmlHelper<TModel>> htmlHelper, IEnumerable<FormComponent> components)
        {
            var modelState = htmlHelper.Target.ViewData.ModelState;
            var list = new StringBuilder();
            foreach (var component in components)
            {
                var errors = modelState.Where(state => state.Key == component.Name || state.Key.StartsWith(component.Name + ".", StringComparison.Ordinal))
                                       .SelectMany(state => state.Value.Errors);
                foreach (var error in errors)
                {
                    list.Append("<li>").Append(HttpUtility.HtmlEncode((component.Label ?? component.Name) + ": " + error.ErrorMessage)).Append("</li>");
                }
            }

            return MvcHtmlString.Create("<ul class=\"ktc-validation-summary\">" + list + "</ul>");
        }


        /// <summary>
        /// Renders a selector: the selection in a hidden input named after <paramref name="expression"/> and
        /// the selected items through the partial view <paramref name="partialViewName"/>.
        /// </summary>
        /// <param name="htmlHelper">Extension point of the HTML helper.</param>
        /// <param name="expression">The selection of the model.</param>
        /// <param name="partialViewName">Partial view rendering the selected items.</param>
        /// <param name="dataItemClass">CSS class of the rendered items.</param>
        /// <param name="disabled">Whether the selection is read-only.</param>
        /// <param name="class">CSS class of the selector.</param>
        public static MvcHtmlString SelectorFor<TModel, TValue>(this ExtensionPoint<HtmlHelper<TModel>> htmlHelper, Expression<Func<TModel, TValue>> expression, string partialViewName,
            string dataItemClass = null, bool disabled = false, string @class = null)
        {
            var html = htmlHelper.Target;
            var value = ModelMetadata.FromLambdaExpression(expression, html.ViewData).Model;
            var hiddenAttributes = new Dictionary<string, object>();
            if (disabled)
            {
                hiddenAttributes["disabled"] = "disabled";
            }

            var itemsViewData = new ViewDataDictionary(html.ViewData) { Model = value };
            itemsViewData[DATA_ITEM_CLASS_KEY] = dataItemClass;

            var selector = new TagBuilder("div");
            selector.AddCssClass("ktc-selector");
            if (!String.IsNullOrEmpty(@class))
            {
                selector.AddCssClass(@class);
            }
            selector.InnerHtml = html.HiddenFor(expression, hiddenAttributes).ToHtmlString() + html.Partial(partialViewName, value, itemsViewData).ToHtmlString();

            return MvcHtmlString.Create(selector.ToString());
        }


        /// <summary>
        /// Renders the button submitting the form with the given ID.
        /// </summary>
        /// <param name="htmlHelper">Extension point of the HTML helper.</param>
        /// <param name="formId">ID of the submitted form.</param>
        /// <param name="text">Text of the button.</param>
        /// <param name="buttonId">ID of the button.</param>
        public static MvcHtmlString FormBuilderSubmitButton<TModel>(this ExtensionPoint<HtmlHelper<TModel>> htmlHelper, string formId, string text, Guid buttonId)
        {
            var button = new TagBuilder("input");
            button.MergeAttribute("type", "submit");
            button.MergeAttribute("form", formId);
            button.MergeAttribute("value", text);
            button.MergeAttribute("id", buttonId.ToString());
            button.AddCssClass("ktc-btn ktc-btn-primary");

            return MvcHtmlString.Create(button.ToString(TagRenderMode.SelfClosing));
        }


        /// <summary>
        /// Renders a script which tells the form builder whether the properties of the field are valid.
        /// </summary>
        public static MvcHtmlString NotifyPropertiesValidated<TModel>(this ExtensionPoint<HtmlHelper<TModel>> htmlHelper, PropertiesPanel panel, bool isValid)
        {
            var detail = "{ instanceIdentifier: \"" + panel.InstanceIdentifier + "\", formFieldName: \"" + HttpUtility.JavaScriptStringEncode(panel.FormFieldName)
                + "\", isValid: " + (isValid ? "true" : "false") + " }";

            return MvcHtmlString.Create("<script>\r\ndocument.dispatchEvent(new CustomEvent(\"FormBuilder.PropertiesValidated\", { detail: " + detail + " }));\r\n</script>");
        }


        /// <summary>
        /// Renders an information message.
        /// </summary>
        public static MvcHtmlString InfoMessage<TModel>(this ExtensionPoint<HtmlHelper<TModel>> htmlHelper, string message)
        {
            var label = new TagBuilder("span");
            label.AddCssClass("ktc-alert-label");
            label.SetInnerText(message);

            var alert = new TagBuilder("div");
            alert.AddCssClass("ktc-alert ktc-alert-info");
            alert.InnerHtml = label.ToString();

            return MvcHtmlString.Create(alert.ToString());
        }
    }
}
