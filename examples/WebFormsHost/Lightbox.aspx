<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Lightbox</title></head>
<body>
  <form id="form1" runat="server">
    <asp:ScriptManager ID="manager" runat="server" />
    <cms:LightboxExtender ID="lightbox" runat="server" LightBoxGroup="gallery" LightBoxPermanentNavigation="true" />
    <a href="App_Themes/Default/Images/Design/Controls/Extenders/Lightbox/loading.gif" rel="lightbox[gallery]">Picture</a>
  </form>
</body>
</html>
