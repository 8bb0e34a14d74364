namespace CMS.Base.Internal
{
    /// <summary>
    /// Cacheability set in the Cache-Control header.
    /// </summary>
    public enum HttpCacheability
    {
        /// <summary>
        /// no-cache.
        /// </summary>
        NoCache = 1,

        /// <summary>
        /// private.
        /// </summary>
        Private = 2,

        /// <summary>
        /// no-cache for the client; the server may cache.
        /// </summary>
        ServerAndNoCache = 3,

        /// <summary>
        /// public.
        /// </summary>
        Public = 4,

        /// <summary>
        /// private for the client; the server may cache.
        /// </summary>
        ServerAndPrivate = 5
    }
}
