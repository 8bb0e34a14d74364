/*
 * Applies cache settings to an ASP.NET Core response through its typed headers. The typed headers
 * are fetched once per instance and reused by every setter. Cacheability and revalidation are
 * handed to extension methods on those headers, while expiry, last-modified and ETag are assigned
 * directly.
 */
using CMS.Base;
using CMS.Base.Internal;
using CMS.AspNetCore.Platform.Internal;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Headers;
using Microsoft.Net.Http.Headers;

using Http = Microsoft.AspNetCore.Http;

namespace CMS.AspNetCore.Platform
{
    internal class CachePolicyImpl : ICache
    {
        private readonly Http.HttpResponse mResponse;


        public CachePolicyImpl(HttpResponse response)
        {
            mResponse = response;
        }


        public void SetCacheability(HttpCacheability httpCacheability) => TypedHeaders.SetCacheability(httpCacheability);


        public void SetRevalidation(HttpCacheRevalidation httpCacheRevalidation) => TypedHeaders.SetRevalidation(httpCacheRevalidation);


        public void SetExpires(System.DateTime date)
        {
            // The DateTime is converted implicitly to DateTimeOffset, so its Kind decides which
            // offset is written.
            TypedHeaders.Expires = date;
        }


        public void SetLastModified(System.DateTime date)
        {
            TypedHeaders.LastModified = date;
        }


        public void SetETag(string etag)
        {
            // EntityTagHeaderValue expects a quoted tag such as "abc" and rejects an unquoted one.
            TypedHeaders.ETag = new EntityTagHeaderValue(etag);
        }


        private ResponseHeaders mResponseHeaders;

        private ResponseHeaders TypedHeaders => mResponseHeaders ??= mResponse.GetTypedHeaders();
    }
}
