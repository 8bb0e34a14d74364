namespace CMS.Helpers
{
    /// <summary>
    /// Cache dependency on cache keys.
    /// </summary>
    public class CMSCacheDependency
    {
        /// <summary>
        /// Cache keys the item depends on.
        /// </summary>
        public string[] CacheKeys
        {
            get;
            set;
        }
    }
}
