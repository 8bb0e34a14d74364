<%@ Page Language="C#" MasterPageFile="Toolbar.master" Inherits="TestingPages_TestDesignFrameworkV8_iframeToolbar" %>
<asp:Content ContentPlaceHolderID="plcActions" runat="server">
  <cms:HeaderActions ID="headerActions" runat="server" />
</asp:Content>
