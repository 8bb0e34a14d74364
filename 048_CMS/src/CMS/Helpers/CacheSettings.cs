using System;

namespace CMS.Helpers
{
    /// <summary>
    /// Settings of a cached value: how long it is kept, its key and what it depends on.
    /// </summary>
    public class CacheSettings
    {
        /// <summary>
        /// Minutes the value is kept.
        /// </summary>
        public double CacheMinutes { get; set; }


        /// <summary>
        /// Cache key, the key parts joined by "|".
        /// </summary>
        public string CacheItemName { get; set; }


        /// <summary>
        /// Returns the dependency of the cached value, null for none.
        /// </summary>
        public Func<CMSCacheDependency> GetCacheDependency { get; set; }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cacheMinutes">Minutes the value is kept</param>
        /// <param name="keyParts">Parts of the cache key</param>
        public CacheSettings(double cacheMinutes, params object[] keyParts)
        {
            CacheMinutes = cacheMinutes;
            CacheItemName = string.Join("|", keyParts);
        }
    }
}
