using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Helpers;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Tag with a text and a color, e.g. the status of an order in a grid.
    /// </summary>
    public class Tag : WebControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Tag()
            : base(HtmlTextWriterTag.Span)
        {
        }


        /// <summary>
        /// Text of the tag.
        /// </summary>
        public string Text { get; set; }


        /// <summary>
        /// Color of the tag, e.g. #00a000.
        /// </summary>
        public string Color { get; set; }


        /// <summary>
        /// Renders the colored text.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.WriteEncodedText(Text ?? "");
        }


        /// <summary>
        /// Adds the tag class and color.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            CssClass = "tag";
            if (!string.IsNullOrEmpty(Color))
            {
                Style[HtmlTextWriterStyle.BackgroundColor] = Color;
            }
            base.AddAttributesToRender(writer);
        }
    }
}
