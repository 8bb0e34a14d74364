<%@ Page Language="C#" Inherits="TestingPages_TestDesignFrameworkV8_charts" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Charts</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="manager" runat="server" />
    <asp:Panel ID="pnlLine" runat="server" CssClass="chart" />
    <asp:Panel ID="pnlFunnel" runat="server" CssClass="chart" />
    <asp:Panel ID="pnlColumn" runat="server" CssClass="chart" />
    <asp:Panel ID="pnlPie" runat="server" CssClass="chart" />
    <pre><asp:Literal ID="ltlChartUsage" runat="server" Mode="Encode" /></pre>
  </form>
</body>
</html>
