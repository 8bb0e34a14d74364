//------------------------------------------------------------------------------
// Fields of the controls of iframeDialog.aspx: the page has none of its own; its title is the page's PageTitle.
//------------------------------------------------------------------------------

public partial class TestingPages_TestDesignFrameworkV8_iframeDialog
{
}
