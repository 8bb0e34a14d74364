using System;

using CMS.Base.Internal;

namespace CMS.Base.Routing
{
    /// <summary>
    /// Result of a request handled by the system; the web framework turns it into the response.
    /// </summary>
    public abstract class CMSActionResult
    {
        /// <summary>
        /// If true, the response is cached publicly and revalidated by all caches; the other cache settings are ignored.
        /// </summary>
        public bool? ForceCaching
        {
            get;
            set;
        }


        /// <summary>
        /// If true, caches must not store the response.
        /// </summary>
        public bool NoStore
        {
            get;
            set;
        }


        /// <summary>
        /// Cacheability of the response.
        /// </summary>
        public HttpCacheability? Cacheability
        {
            get;
            set;
        }


        /// <summary>
        /// Revalidation of the response.
        /// </summary>
        public HttpCacheRevalidation? CacheRevalidation
        {
            get;
            set;
        }


        /// <summary>
        /// Expiration of the response.
        /// </summary>
        public DateTime? Expires
        {
            get;
            set;
        }


        /// <summary>
        /// Last modification of the content.
        /// </summary>
        public DateTime? LastModified
        {
            get;
            set;
        }
    }
}
