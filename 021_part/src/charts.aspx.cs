/*
 * Builds random sample data for a line, funnel, column and pie chart and registers each with a
 * client-side chart module that draws it into the panel whose ClientID is passed as chartDiv. It
 * then puts example usage code on the page as text.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Base.Web.UI;
using CMS.Core;
using CMS.UIControls;
using CMS.Base;
using CMS.Helpers;
using CMS.SiteProvider;
using CMS.Membership;

public partial class TestingPages_TestDesignFrameworkV8_charts : CMSPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Line chart
        var rand = new Random();

        var i = 1;
        // The lambda captures i, and Select is deferred, so i increments only when the sequence is
        // enumerated, not here; rand.Next(-10, 30) yields -10 through 29.
        var lineChartData = Enumerable.Repeat(0, 150).Select(x => new
        {
            category = $"Category {i++}", 
            value = rand.Next(-10, 30)
        });

        ScriptHelper.RegisterModule(pnlFunnel, "CMS.Charts/Line", new
        {
            chartDiv = pnlLine.ClientID,
            data = lineChartData
        });

        // Funnel chart

        i = 1;
        // Properties are initialized left to right, so i is already incremented when value and
        // wayback read it: item 1 has i = 2, value 5 × 80..99 and wayback 100, while item 5 has i
        // = 6, value 1 × 80..99 and wayback 60, which gives a narrowing funnel.
        var funnelChartData = Enumerable.Repeat(0, 5).Select(x => new
        {
            category = HTMLHelper.HTMLEncode($"Category {i++}"),
            value = (7 - i) * rand.Next(80, 100), 
            wayback = 100 - 10 * (i - 2)
        });

        ScriptHelper.RegisterModule(pnlFunnel, "CMS.Charts/Funnel", new
        {
            chartDiv = pnlFunnel.ClientID,
            data = funnelChartData
        });

        // Column chart

        i = 1;
        var columnChartData = Enumerable.Repeat(0, 10).Select(x => new
        {
            category = $"Category {i++}",
            value = rand.Next(5, 55)
        });

        ScriptHelper.RegisterModule(pnlFunnel, "CMS.Charts/Column", new
        {
            chartDiv = pnlColumn.ClientID,
            data = columnChartData
        });

        // Pie chart

        i = 1;
        var pieChartData = Enumerable.Repeat(0, 6).Select(x => new
        {
            category = $"Category {i++}",
            value = rand.Next(10, 100)
        });

        ScriptHelper.RegisterModule(pnlFunnel, "CMS.Charts/Pie", new
        {
            chartDiv = pnlPie.ClientID,
            data = pieChartData
        });

        InitializeUsage();
    }


    private void InitializeUsage()
    {
        // Example code shown as text on the page; it is not compiled or run here.
        ltlChartUsage.Text = @"
// Get line data from DB
var chartData = HitsDayInfoProvider.GetHitsDays()
    .Where(""HitsStatisticsID"", QueryOperator.Equals, stat.StatisticsID)
    .OrderByAscending(""HitsStartTime"")
    .Select(h => new {category = h.HitsStartTime.ToShortDateString(), value = h.HitsCount })
    .ToList();

ScriptHelper.RegisterModule(pnlFunnel, ""CMS.Charts/Funnel"", new
{
    chartDiv = pnlFunnel.ClientID,
    data = chartData
});";
    }
}
