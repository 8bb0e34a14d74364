namespace CMS.Ecommerce
{
    /// <summary>
    /// Result of a payment through PayPal.
    /// </summary>
    public class PayPalPaymentResultInfo : PaymentResultInfo
    {
    }
}
