<%@ Page Language="C#" Inherits="WebFormsHost.CreditPayment" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Payment by credit</title></head>
<body>
  <form id="form1" runat="server">
    <asp:PlaceHolder ID="plcPaymentDataForm" runat="server" />
  </form>
</body>
</html>
