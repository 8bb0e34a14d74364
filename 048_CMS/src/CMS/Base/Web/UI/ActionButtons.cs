using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Base of the buttons that show a list of actions.
    /// </summary>
    /// <typeparam name="TAction">Type of the actions</typeparam>
    public abstract class ActionButtons<TAction> : WebControl
        where TAction : CMSButtonAction
    {
        /// <summary>
        /// Actions of the button.
        /// </summary>
        public List<TAction> Actions { get; set; } = new List<TAction>();


        /// <summary>
        /// CSS class of the element around the actions.
        /// </summary>
        protected abstract string ContainerCssClass { get; }


        /// <summary>
        /// Renders the actions as buttons.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, ContainerCssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            foreach (var action in Actions)
            {
                var groupAction = action as CMSButtonGroupAction;
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
                writer.AddAttribute(HtmlTextWriterAttribute.Class, ((groupAction != null) && groupAction.UseIconButton) ? "btn btn-icon" : "btn btn-default");
                writer.AddAttribute(HtmlTextWriterAttribute.Title, action.ToolTip ?? "");
                if (!string.IsNullOrEmpty(action.OnClientClick))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Onclick, action.OnClientClick);
                }
                if (!action.Enabled)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Button);
                if ((groupAction != null) && !string.IsNullOrEmpty(groupAction.IconCssClass))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, groupAction.IconCssClass);
                    writer.RenderBeginTag(HtmlTextWriterTag.I);
                    writer.RenderEndTag();
                }
                writer.WriteEncodedText(action.Text ?? "");
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
