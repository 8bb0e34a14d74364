/*
 * Toolbar page with one header action that adds a new item through client script. The action is
 * enabled only when a current site is set, and the header shadow script module is registered
 * before rendering.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using CMS;
using CMS.Base.Web.UI;
using CMS.Base.Web.UI.ActionsConfig;
using CMS.SiteProvider;
using CMS.Helpers;
using CMS.UIControls;


public partial class TestingPages_TestDesignFrameworkV8_iframeToolbar : CMSPage
{
    #region "Variables"

    private int siteID;

    #endregion


    #region "Page events"

    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);

        ScriptHelper.RegisterModule(Page, "CMS/HeaderShadow");
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        siteID = SiteContext.CurrentSiteID;

        // Build the toolbar
        CurrentMaster.DisplayActionsPanel = true;

        // Disabled when the current site ID is 0 or less; clicking runs the client function
        // AddNewItem().
        headerActions.AddAction(new HeaderAction
        {
            Text = GetString("documenttype.scopes.newscope"),
            OnClientClick = "AddNewItem()",
            Enabled = siteID > 0
        });
    }

    #endregion
}
