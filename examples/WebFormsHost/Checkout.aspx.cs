using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Ecommerce;
using CMS.Ecommerce.Web.UI;
using CMS.Helpers;
using CMS.SiteProvider;

namespace WebFormsHost
{
    /// <summary>
    /// Checkout: creates the order of the amount and pays it through the provider of the chosen payment option.
    /// </summary>
    public class Checkout : Page
    {
        protected TextBox txtAmount;
        protected DropDownList drpPaymentOption;
        protected TextBox txtCardNumber;
        protected TextBox txtCardCcv;
        protected TextBox txtCardExpiration;
        protected Label lblResult;


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                foreach (var option in PaymentOptionInfoProvider.ProviderObject.GetObjectQuery().OnSite(SiteContext.CurrentSiteID, true))
                {
                    drpPaymentOption.Items.Add(new ListItem(option.PaymentOptionDisplayName, option.PaymentOptionID.ToString()));
                }
            }
        }


        protected void btnPay_Click(object sender, EventArgs e)
        {
            var order = new OrderInfo { OrderSiteID = SiteContext.CurrentSiteID, OrderTotalPrice = ValidationHelper.GetDoubleSystem(txtAmount.Text, 0) };
            OrderInfoProvider.SetOrderInfo(order);

            int optionId = ValidationHelper.GetInteger(drpPaymentOption.SelectedValue, 0);
            var cart = new ShoppingCartInfo
            {
                OrderId = order.OrderID,
                ShoppingCartSiteID = SiteContext.CurrentSiteID,
                ShoppingCartCulture = "en-US",
                Currency = new CurrencyInfo { CurrencyCode = "USD" },
                Customer = new CustomerInfo { CustomerFirstName = "Ann", CustomerLastName = "Lee", CustomerEmail = "ann@example.test" },
                ShoppingCartBillingAddress = new AddressInfo { AddressLine1 = "Main St 1", AddressCity = "Springfield", AddressZip = "12345" },
                PaymentOption = PaymentOptionInfoProvider.GetPaymentOptionInfo(optionId)
            };
            cart.PaymentGatewayCustomData[AuthorizeNetParameters.CARD_NUMBER] = txtCardNumber.Text;
            cart.PaymentGatewayCustomData[AuthorizeNetParameters.CARD_CCV] = txtCardCcv.Text;
            cart.PaymentGatewayCustomData[AuthorizeNetParameters.CARD_EXPIRATION] = txtCardExpiration.Text;

            var provider = CMSPaymentGatewayProvider.GetPaymentGatewayProvider(optionId);
            provider.ShoppingCartInfoObj = cart;
            provider.ProcessPayment();

            lblResult.Text = HTMLHelper.HTMLEncode("Order " + order.OrderID + ": " + ((provider.ErrorMessage != "") ? "error: " + provider.ErrorMessage : "paid " + provider.PaymentResult.PaymentStatusValue + ", transaction " + provider.PaymentResult.PaymentTransactionID));
        }
    }
}
