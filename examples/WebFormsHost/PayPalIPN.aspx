<%@ Page Language="C#" Inherits="WebFormsHost.PayPalIPN" %>
