namespace CMS.Ecommerce
{
    /// <summary>
    /// Currency of a shopping cart.
    /// </summary>
    public class CurrencyInfo
    {
        /// <summary>
        /// ISO code of the currency, e.g. USD.
        /// </summary>
        public string CurrencyCode { get; set; }


        /// <summary>
        /// Number of decimal digits prices are rounded to.
        /// </summary>
        public int CurrencyRoundTo { get; set; } = 2;
    }
}
