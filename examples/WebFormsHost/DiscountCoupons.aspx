<%@ Page Language="C#" Inherits="WebFormsHost.DiscountCoupons" %>
<%@ Import Namespace="CMS.Helpers" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Discount coupons</title></head>
<body>
  <form id="form1" runat="server">
    <asp:Repeater ID="repCoupons" runat="server">
      <HeaderTemplate><ul class="coupons"></HeaderTemplate>
      <ItemTemplate><li><%# HTMLHelper.HTMLEncode((string)Eval("DiscountCouponCode")) %></li></ItemTemplate>
      <FooterTemplate></ul></FooterTemplate>
    </asp:Repeater>
  </form>
</body>
</html>
