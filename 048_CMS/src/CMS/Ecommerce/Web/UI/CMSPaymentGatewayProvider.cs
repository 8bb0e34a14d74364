using System;
using System.Linq;

namespace CMS.Ecommerce.Web.UI
{
    /// <summary>
    /// Base of the payment gateway providers: pays the order of the shopping cart through the gateway of its payment option.
    /// </summary>
    public abstract class CMSPaymentGatewayProvider
    {
        private PaymentResultInfo mPaymentResult;
        private OrderInfo mOrder;


        /// <summary>
        /// Shopping cart control of the checkout, null outside it.
        /// </summary>
        protected ShoppingCart mShoppingCartControl;


        /// <summary>
        /// Shopping cart whose order is paid.
        /// </summary>
        public ShoppingCartInfo ShoppingCartInfoObj { get; set; }


        /// <summary>
        /// ID of the paid order.
        /// </summary>
        public int OrderId
        {
            get
            {
                return (ShoppingCartInfoObj != null) ? ShoppingCartInfoObj.OrderId : 0;
            }
        }


        /// <summary>
        /// Paid order, null if there is none.
        /// </summary>
        public OrderInfo Order
        {
            get
            {
                return mOrder ?? (mOrder = OrderInfoProvider.GetOrderInfo(OrderId));
            }
        }


        /// <summary>
        /// Result of the payment.
        /// </summary>
        public PaymentResultInfo PaymentResult
        {
            get
            {
                return mPaymentResult ?? (mPaymentResult = CreatePaymentResultInfo());
            }
        }


        /// <summary>
        /// Error message of the payment, empty if there is none.
        /// </summary>
        public string ErrorMessage { get; set; } = "";


        /// <summary>
        /// Information message of the payment, empty if there is none.
        /// </summary>
        public string InfoMessage { get; set; } = "";


        /// <summary>
        /// Returns the provider of the payment option's gateway, created from its class and assembly name; null if the option has none.
        /// </summary>
        /// <param name="paymentOptionId">Payment option ID</param>
        public static CMSPaymentGatewayProvider GetPaymentGatewayProvider(int paymentOptionId)
        {
            var option = PaymentOptionInfoProvider.GetPaymentOptionInfo(paymentOptionId);
            if ((option == null) || string.IsNullOrEmpty(option.PaymentOptionClassName))
            {
                return null;
            }

            var type = Type.GetType(option.PaymentOptionClassName + ", " + option.PaymentOptionAssemblyName, true);

            return (CMSPaymentGatewayProvider)Activator.CreateInstance(type);
        }


        /// <summary>
        /// Returns the URL of the gateway: the one of the cart's payment option, empty if there is none.
        /// </summary>
        public virtual string GetPaymentGatewayUrl()
        {
            var option = (ShoppingCartInfoObj != null) ? ShoppingCartInfoObj.PaymentOption : null;

            return (option != null) ? option.PaymentOptionPaymentGateUrl : "";
        }


        /// <summary>
        /// Creates the result of the payment.
        /// </summary>
        public virtual PaymentResultInfo CreatePaymentResultInfo()
        {
            return new PaymentResultInfo();
        }


        /// <summary>
        /// Returns the path of the form of the data the gateway needs, empty for none.
        /// </summary>
        public virtual string GetPaymentDataFormPath()
        {
            return "";
        }


        /// <summary>
        /// Pays the order through the gateway.
        /// </summary>
        public abstract void ProcessPayment();


        /// <summary>
        /// Stores the payment result in the order and marks a completed payment's order as paid.
        /// </summary>
        public virtual void UpdateOrderPaymentResult()
        {
            if (Order != null)
            {
                Order.OrderPaymentResultXml = PaymentResult.GetPaymentResultXml().ToString();
                Order.OrderIsPaid = PaymentResult.PaymentIsCompleted;
                OrderInfoProvider.SetOrderInfo(Order);
            }
        }
    }
}
