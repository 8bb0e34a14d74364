using System;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;

using Kentico.Web.Mvc;

namespace Kentico.PageBuilder.Web.Mvc
{
    /// <summary>
    /// Inline editors of component properties.
    /// </summary>
    public static class InlineEditorExtensions
    {
        /// <summary>
        /// Writes the opening tag of an inline editor of a property; disposing the result closes it.
        /// </summary>
        /// <param name="htmlHelper">Extension point of the HTML helper.</param>
        /// <param name="editorName">Name of the editor.</param>
        /// <param name="propertyName">Name of the edited property.</param>
        /// <param name="htmlAttributes">Further attributes of the element.</param>
        /// <param name="tagName">Name of the element.</param>
        public static IDisposable BeginInlineEditor<TModel>(this ExtensionPoint<HtmlHelper<TModel>> htmlHelper, string editorName, string propertyName, object htmlAttributes, string tagName)
        {
            var writer = htmlHelper.Target.ViewContext.Writer;
            var editor = new TagBuilder(tagName);
            editor.MergeAttributes(HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
            editor.MergeAttribute("data-inline-editor", editorName);
            editor.MergeAttribute("data-property-name", propertyName);
            writer.Write(editor.ToString(TagRenderMode.StartTag));

            return new EndTag(writer, editor.ToString(TagRenderMode.EndTag));
        }


        /// <summary>
        /// Writes the rich text editor of the given property of the model, holding its current value.
        /// </summary>
        /// <param name="htmlHelper">Extension point of the HTML helper.</param>
        /// <param name="propertyName">Name of the edited property.</param>
        /// <param name="configurationName">Name of the editor's configuration.</param>
        public static void RichTextEditor<TModel>(this ExtensionPoint<HtmlHelper<TModel>> htmlHelper, string propertyName, string configurationName)
        {
            // The view renders its own read-only input of the property, so the editor gets an ID of its own.
            var editorId = TagBuilder.CreateSanitizedId(htmlHelper.Target.ViewData.TemplateInfo.GetFullHtmlFieldName(propertyName)) + "_editor";
            var attributes = new RouteValueDictionary { { "id", editorId }, { "class", "ktc-rich-text-editor" }, { "data-configuration-name", configurationName } };
            htmlHelper.Target.ViewContext.Writer.Write(htmlHelper.Target.TextArea(propertyName, attributes));
        }


        private sealed class EndTag : IDisposable
        {
            private readonly System.IO.TextWriter mWriter;
            private readonly string mEndTag;


            public EndTag(System.IO.TextWriter writer, string endTag)
            {
                mWriter = writer;
                mEndTag = endTag;
            }


            public void Dispose() => mWriter.Write(mEndTag);
        }
    }
}
