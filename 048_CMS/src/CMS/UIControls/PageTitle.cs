using System.Web.UI;
using System.Web.UI.WebControls;

namespace CMS.UIControls
{
    /// <summary>
    /// Title of a page, rendered as its heading.
    /// </summary>
    public class PageTitle : WebControl
    {
        /// <summary>
        /// Text of the title.
        /// </summary>
        public string TitleText { get; set; }


        /// <summary>
        /// Renders the heading.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "dialog-header");
            writer.RenderBeginTag(HtmlTextWriterTag.H2);
            writer.WriteEncodedText(TitleText ?? "");
            writer.RenderEndTag();
        }
    }
}
