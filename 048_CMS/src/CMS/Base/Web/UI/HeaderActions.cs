using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Base.Web.UI.ActionsConfig;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Actions of the page header, rendered as buttons.
    /// </summary>
    public class HeaderActions : WebControl
    {
        /// <summary>
        /// Actions.
        /// </summary>
        public List<HeaderAction> ActionsList { get; } = new List<HeaderAction>();


        /// <summary>
        /// Adds the action.
        /// </summary>
        /// <param name="action">Action</param>
        public void AddAction(HeaderAction action)
        {
            ActionsList.Add(action);
        }


        /// <summary>
        /// Renders the buttons of the actions.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "header-actions-container");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            foreach (var action in ActionsList)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "btn btn-primary");
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, action.OnClientClick);
                if (!action.Enabled)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Button);
                writer.WriteEncodedText(action.Text ?? "");
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
