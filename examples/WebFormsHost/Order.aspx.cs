using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Ecommerce;
using CMS.Helpers;

namespace WebFormsHost
{
    /// <summary>
    /// Shows the order's payment state, e.g. after the return from PayPal.
    /// </summary>
    public class Order : Page
    {
        protected Literal ltlOrder;


        protected void Page_Load(object sender, EventArgs e)
        {
            var order = OrderInfoProvider.GetOrderInfo(ValidationHelper.GetInteger(Request.QueryString["orderid"], 0));
            ltlOrder.Text = (order == null) ? "No order." : HTMLHelper.HTMLEncode("Order " + order.OrderID + (order.OrderIsPaid ? " is paid: " : " is not paid: ") + order.OrderPaymentResultXml);
        }
    }
}
