namespace CMS.Base.Internal
{
    /// <summary>
    /// Revalidation set in the Cache-Control header.
    /// </summary>
    public enum HttpCacheRevalidation
    {
        /// <summary>
        /// must-revalidate.
        /// </summary>
        AllCaches = 1,

        /// <summary>
        /// proxy-revalidate.
        /// </summary>
        ProxyCaches = 2,

        /// <summary>
        /// No revalidation directive.
        /// </summary>
        None = 3
    }
}
