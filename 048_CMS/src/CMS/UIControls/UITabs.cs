using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CMS.UIControls
{
    /// <summary>
    /// Tab menu: a list of links, the selected one marked.
    /// </summary>
    public class UITabs : WebControl
    {
        private readonly List<UITabItem> mTabs = new List<UITabItem>();


        /// <summary>
        /// Index of the selected tab.
        /// </summary>
        public int SelectedTab { get; set; }


        /// <summary>
        /// Adds the tab.
        /// </summary>
        /// <param name="tab">Tab</param>
        public void AddTab(UITabItem tab)
        {
            mTabs.Add(tab);
        }


        /// <summary>
        /// Renders the tabs as a list of links.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "nav nav-tabs " + CssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (var tab in mTabs)
            {
                if (tab.Index == SelectedTab)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "active");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                writer.AddAttribute(HtmlTextWriterAttribute.Href, tab.RedirectUrl ?? "");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(tab.Text ?? "");
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
