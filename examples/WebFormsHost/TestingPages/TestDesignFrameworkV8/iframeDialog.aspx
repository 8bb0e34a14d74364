<%@ Page Language="C#" Inherits="TestingPages_TestDesignFrameworkV8_iframeDialog" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Dialog</title></head>
<body>
  <form id="form1" runat="server">
    <p>Dialog content</p>
  </form>
</body>
</html>
