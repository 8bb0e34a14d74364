using System.Text;
using System.Web;
using System.Web.UI;

namespace CMS.Helpers
{
    /// <summary>
    /// HTML methods.
    /// </summary>
    public static class HTMLHelper
    {
        /// <summary>
        /// Returns the text HTML encoded.
        /// </summary>
        /// <param name="text">Text</param>
        public static string HTMLEncode(string text)
        {
            return HttpUtility.HtmlEncode(text);
        }


        /// <summary>
        /// Adds the HTML to the page header.
        /// </summary>
        /// <param name="page">Page</param>
        /// <param name="html">HTML</param>
        public static void AddToHeader(Page page, string html)
        {
            page.Header.Controls.Add(new LiteralControl(html));
        }


        /// <summary>
        /// Returns the link tag. Empty attributes are left out.
        /// </summary>
        /// <param name="url">Link URL</param>
        /// <param name="type">Link type</param>
        /// <param name="rel">Link relation</param>
        /// <param name="media">Media</param>
        /// <param name="title">Title</param>
        public static string GetLink(string url, string type, string rel, string media, string title)
        {
            var link = new StringBuilder("<link");
            AppendAttribute(link, "href", url);
            AppendAttribute(link, "type", type);
            AppendAttribute(link, "rel", rel);
            AppendAttribute(link, "media", media);
            AppendAttribute(link, "title", title);

            return link.Append(" />").ToString();
        }


        /// <summary>
        /// Appends the attribute if its value is not empty.
        /// </summary>
        private static void AppendAttribute(StringBuilder tag, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                tag.Append(" ").Append(name).Append("=\"").Append(HttpUtility.HtmlAttributeEncode(value)).Append("\"");
            }
        }
    }
}
