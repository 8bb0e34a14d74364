/*
 * Dialog page that sets its title from a localized resource string; its pre-render override only
 * calls the base implementation.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using CMS.Base.Web.UI;
using CMS.Core;
using CMS.UIControls;
using CMS.Helpers;



public partial class TestingPages_TestDesignFrameworkV8_iframeDialog : CMSPage
{
    /// <summary>
    /// OnPreRender override.
    /// </summary>
    protected override void OnPreRender(EventArgs e)
    {
        // Dropping this call would skip the base page's pre-render processing.
        base.OnPreRender(e);        
    }
    

    protected void Page_Load(object sender, EventArgs e)
    {
        PageTitle.TitleText = GetString("administration.users.rejectusers");
    }
}
