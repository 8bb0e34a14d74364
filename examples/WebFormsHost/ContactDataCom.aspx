<%@ Page Language="C#" Inherits="WebFormsHost.ContactDataCom" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Contact and company data</title></head>
<body>
  <form id="form1" runat="server">
    <asp:PlaceHolder ID="plcForm" runat="server" />
  </form>
</body>
</html>
