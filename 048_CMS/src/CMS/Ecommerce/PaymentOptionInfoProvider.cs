using CMS.DataEngine;

namespace CMS.Ecommerce
{
    /// <summary>
    /// Provides the payment options.
    /// </summary>
    public class PaymentOptionInfoProvider : AbstractInfoProvider<PaymentOptionInfo, PaymentOptionInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PaymentOptionInfoProvider()
            : base(PaymentOptionInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Returns the payment option with the ID, null if there is none.
        /// </summary>
        /// <param name="paymentOptionId">Payment option ID</param>
        public static PaymentOptionInfo GetPaymentOptionInfo(int paymentOptionId)
        {
            return ProviderObject.GetInfoById(paymentOptionId);
        }


        /// <summary>
        /// Returns the URL with the macros of the cart resolved: {orderid} by the ID of its order, {culture} by its culture.
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="cart">Shopping cart</param>
        public static string ResolveUrlMacros(string url, ShoppingCartInfo cart)
        {
            return url.Replace("{orderid}", cart.OrderId.ToString()).Replace("{culture}", cart.ShoppingCartCulture ?? "");
        }
    }
}
