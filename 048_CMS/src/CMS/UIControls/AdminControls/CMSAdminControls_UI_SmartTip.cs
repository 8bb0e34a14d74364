using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// Smart tip of the administration: a collapsible hint whose state the user's browser remembers under its identifier.
/// </summary>
public class CMSAdminControls_UI_SmartTip : WebControl
{
    /// <summary>
    /// Identifier the collapsed state is remembered under.
    /// </summary>
    public string CollapsedStateIdentifier { get; set; }


    /// <summary>
    /// Header of the expanded tip.
    /// </summary>
    public string ExpandedHeader { get; set; }


    /// <summary>
    /// Content of the tip (HTML).
    /// </summary>
    public string Content { get; set; }


    /// <summary>
    /// Renders the header and the content.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        writer.AddAttribute(HtmlTextWriterAttribute.Class, "alert alert-info smart-tip");
        writer.AddAttribute("data-state-id", CollapsedStateIdentifier ?? "");
        writer.RenderBeginTag(HtmlTextWriterTag.Div);
        writer.RenderBeginTag(HtmlTextWriterTag.Strong);
        writer.WriteEncodedText(ExpandedHeader ?? "");
        writer.RenderEndTag();
        writer.Write(Content);
        writer.RenderEndTag();
    }
}
