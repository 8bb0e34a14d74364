<%@ Page Language="C#" Inherits="WebFormsHost.Checkout" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Checkout</title></head>
<body>
  <form id="form1" runat="server">
    <p>Amount: <asp:TextBox ID="txtAmount" runat="server" Text="12.50" /></p>
    <p>Payment: <asp:DropDownList ID="drpPaymentOption" runat="server" /></p>
    <p>Card number: <asp:TextBox ID="txtCardNumber" runat="server" />
       CCV: <asp:TextBox ID="txtCardCcv" runat="server" />
       Expiration: <asp:TextBox ID="txtCardExpiration" runat="server" /></p>
    <asp:Button ID="btnPay" runat="server" Text="Pay" OnClick="btnPay_Click" />
    <asp:Label ID="lblResult" runat="server" />
  </form>
</body>
</html>
