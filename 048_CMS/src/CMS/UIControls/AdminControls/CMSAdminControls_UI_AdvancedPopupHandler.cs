using System.Web.UI.WebControls;

/// <summary>
/// Handler of the advanced pop-up dialogs of the page.
/// </summary>
public class CMSAdminControls_UI_AdvancedPopupHandler : PlaceHolder
{
}
