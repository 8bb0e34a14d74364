using System.Web.UI.WebControls;

/// <summary>
/// Drop-up menu of the anchors of the page sections.
/// </summary>
public class CMSAdminControls_UI_PageElements_AnchorDropup : PlaceHolder
{
}
