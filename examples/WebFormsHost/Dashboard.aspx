<%@ Page Language="C#" Inherits="WebFormsHost.Dashboard" %>
<!DOCTYPE html>
<html>
<head><title>Dashboard</title></head>
<body><div class="live-tile"><asp:Literal ID="ltlCoupons" runat="server" /></div></body>
</html>
