<%@ Application Inherits="MvcHost.MvcApplication" Language="C#" %>
