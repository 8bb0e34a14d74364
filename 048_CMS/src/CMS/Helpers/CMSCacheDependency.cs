namespace CMS.Helpers
{
    /// <summary>
    /// Cache dependency on cache keys.
    /// </summary>
    public class CMSCacheDependency
    {
        /// <summary>
        /// Cache keys the dependency is on, e.g. "ecommerce.discountcoupon|all".
        /// </summary>
        public string[] CacheKeys { get; set; } = new string[0];
    }
}
