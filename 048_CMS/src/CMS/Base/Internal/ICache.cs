using System;

namespace CMS.Base.Internal
{
    /// <summary>
    /// Cache policy of the response.
    /// </summary>
    public interface ICache
    {
        /// <summary>
        /// Sets the Cache-Control cacheability.
        /// </summary>
        /// <param name="httpCacheability">Cacheability</param>
        void SetCacheability(HttpCacheability httpCacheability);


        /// <summary>
        /// Sets the Cache-Control revalidation.
        /// </summary>
        /// <param name="httpCacheRevalidation">Revalidation</param>
        void SetRevalidation(HttpCacheRevalidation httpCacheRevalidation);


        /// <summary>
        /// Sets the Expires header.
        /// </summary>
        /// <param name="date">Expiration</param>
        void SetExpires(DateTime date);


        /// <summary>
        /// Sets the Last-Modified header.
        /// </summary>
        /// <param name="date">Last modification</param>
        void SetLastModified(DateTime date);


        /// <summary>
        /// Sets the ETag header.
        /// </summary>
        /// <param name="etag">Quoted entity tag</param>
        void SetETag(string etag);
    }
}
