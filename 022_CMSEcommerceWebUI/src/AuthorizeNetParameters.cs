namespace CMS.Ecommerce.Web.UI
{
    /// <summary>
    /// Shared parameters for Authorize.NET payment form and provider
    /// </summary>
    public static class AuthorizeNetParameters
    {
        public const string CARD_CCV = "cardccv";
        public const string CARD_NUMBER = "cardnumber";
        public const string CARD_EXPIRATION = "cardexpiration";
    }
}
