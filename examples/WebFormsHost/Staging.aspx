<%@ Page Language="C#" Inherits="WebFormsHost.Staging" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Staging</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="manager" runat="server" />
    <cms:UniGrid ID="gridServers" runat="server" />
    <cms:UniGrid ID="gridTaskGroups" runat="server" />
    <cms:UIForm ID="formTaskGroup" runat="server" />
  </form>
</body>
</html>
