<%@ Page Language="C#" Inherits="WebFormsHost.Personas" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Personas</title></head>
<body>
  <form id="form1" runat="server">
    <asp:PlaceHolder ID="plcSelector" runat="server" />
    <asp:PlaceHolder ID="plcPictures" runat="server" />
  </form>
</body>
</html>
