//------------------------------------------------------------------------------
// Fields of the controls of charts.aspx.
//------------------------------------------------------------------------------

public partial class TestingPages_TestDesignFrameworkV8_charts
{
    protected global::System.Web.UI.WebControls.Panel pnlLine;

    protected global::System.Web.UI.WebControls.Panel pnlFunnel;

    protected global::System.Web.UI.WebControls.Panel pnlColumn;

    protected global::System.Web.UI.WebControls.Panel pnlPie;

    protected global::System.Web.UI.WebControls.Literal ltlChartUsage;
}
