//------------------------------------------------------------------------------
// Fields of the controls of iframeToolbar.aspx.
//------------------------------------------------------------------------------

public partial class TestingPages_TestDesignFrameworkV8_iframeToolbar
{
    protected global::CMS.Base.Web.UI.HeaderActions headerActions;
}
