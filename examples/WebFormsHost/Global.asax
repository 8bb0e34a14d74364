<%@ Application Inherits="WebFormsHost.Global" Language="C#" %>
