<%@ Page Language="C#" Inherits="WebFormsHost.Order" %>
<!DOCTYPE html>
<html>
<head><title>Order</title></head>
<body><asp:Literal ID="ltlOrder" runat="server" /></body>
</html>
