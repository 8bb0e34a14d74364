<%@ Control Language="C#" Inherits="CMS.Ecommerce.Web.UI.CreditPaymentForm" %>
<fieldset class="payment-data-form"><legend>Customer credit</legend></fieldset>
