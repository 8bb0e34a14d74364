using System;
using System.Web.UI;

using CMS.Ecommerce;
using CMS.Ecommerce.Web.UI;
using CMS.Helpers;

namespace WebFormsHost
{
    /// <summary>
    /// PayPal's payment notification: has the gateway confirm the notification, compares it with the order and stores the result in the order.
    /// </summary>
    public class PayPalIPN : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            var order = OrderInfoProvider.GetOrderInfo(ValidationHelper.GetInteger(Request.Form["invoice"], 0));
            if (order == null)
            {
                return;
            }

            var option = PaymentOptionInfoProvider.ProviderObject.GetObjectQuery().WhereEquals("PaymentOptionClassName", typeof(CMSPayPalProvider).FullName).FirstObject;
            var provider = new CMSPayPalProvider
            {
                ShoppingCartInfoObj = new ShoppingCartInfo { OrderId = order.OrderID, ShoppingCartSiteID = order.OrderSiteID, Currency = new CurrencyInfo { CurrencyCode = "USD" }, PaymentOption = option }
            };

            string error = (provider.ConfirmPayment(Request.Form) == "VERIFIED") ? provider.ComparePaymentDataToOrderData(Request.Form) : "The notification was not verified.";
            bool completed = (error == "") && (Request.Form["payment_status"] == "Completed");

            provider.PaymentResult.PaymentIsCompleted = completed;
            provider.PaymentResult.PaymentStatusValue = completed ? "completed" : "failed";
            provider.PaymentResult.PaymentTransactionID = Request.Form["txn_id"];
            provider.PaymentResult.PaymentDescription = completed ? "" : ((error != "") ? error : Request.Form["payment_status"]);
            provider.UpdateOrderPaymentResult();
        }
    }
}
