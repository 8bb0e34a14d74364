using System;
using System.Collections;

namespace CMS.Ecommerce
{
    /// <summary>
    /// Shopping cart of a customer with the order it was checked out to.
    /// </summary>
    public class ShoppingCartInfo
    {
        /// <summary>
        /// ID of the order of the cart, 0 before the checkout.
        /// </summary>
        public int OrderId { get; set; }


        /// <summary>
        /// ID of the site of the cart.
        /// </summary>
        public int ShoppingCartSiteID { get; set; }


        /// <summary>
        /// Culture code of the cart.
        /// </summary>
        public string ShoppingCartCulture { get; set; }


        /// <summary>
        /// Currency of the cart, null for none.
        /// </summary>
        public CurrencyInfo Currency { get; set; }


        /// <summary>
        /// Customer of the cart.
        /// </summary>
        public CustomerInfo Customer { get; set; }


        /// <summary>
        /// Billing address of the cart.
        /// </summary>
        public IAddress ShoppingCartBillingAddress { get; set; }


        /// <summary>
        /// Payment option of the cart.
        /// </summary>
        public PaymentOptionInfo PaymentOption { get; set; }


        /// <summary>
        /// Data the payment form of the gateway collects, e.g. the card number.
        /// </summary>
        public Hashtable PaymentGatewayCustomData { get; } = new Hashtable();


        /// <summary>
        /// Rounds the price to the decimal digits of the cart's currency (2 without a currency).
        /// </summary>
        /// <param name="price">Price</param>
        public double RoundTo(double price)
        {
            return Math.Round(price, (Currency != null) ? Currency.CurrencyRoundTo : 2, MidpointRounding.AwayFromZero);
        }
    }
}
