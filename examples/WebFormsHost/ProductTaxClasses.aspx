<%@ Page Language="C#" Inherits="WebFormsHost.ProductTaxClasses" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Product tax classes</title></head>
<body>
  <form id="form1" runat="server">
    <asp:Label ID="lblProduct" runat="server" />
  </form>
</body>
</html>
