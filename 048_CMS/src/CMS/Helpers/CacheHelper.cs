namespace CMS.Helpers
{
    /// <summary>
    /// Cache of values.
    /// </summary>
    public static class CacheHelper
    {
        /// <summary>
        /// Returns the cache dependency on the cache keys.
        /// </summary>
        /// <param name="cacheKeys">Cache keys, e.g. "ecommerce.discountcoupon|all"</param>
        public static CMSCacheDependency GetCacheDependency(params string[] cacheKeys)
        {
            return new CMSCacheDependency { CacheKeys = cacheKeys };
        }
    }
}
