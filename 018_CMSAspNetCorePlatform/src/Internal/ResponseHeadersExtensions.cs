using CMS.Base.Internal;

using Microsoft.AspNetCore.Http.Headers;
using Microsoft.Net.Http.Headers;

namespace CMS.AspNetCore.Platform.Internal;

public static class ResponseHeadersExtensions
{
    /// <summary>
    /// Sets the Cache-Control behavior.
    /// </summary>
    /// <param name="httpCacheability">The default caching mode</param>
    /// <remarks>Differs from the Core documentation (<see cref="HttpCacheability.ServerAndPrivate"/> = <see cref="HttpCacheability.ServerAndNoCache"/> but different header set).</remarks>
    public static void SetCacheability(this ResponseHeaders headers, HttpCacheability httpCacheability)
    {
        var cacheControlHeaderValue = headers.CacheControl ?? new CacheControlHeaderValue();

        switch (httpCacheability)
        {
            case HttpCacheability.NoCache:
            case HttpCacheability.ServerAndNoCache:
                cacheControlHeaderValue.NoCache = true;
                cacheControlHeaderValue.Private = false;
                cacheControlHeaderValue.Public = false;
                break;

            case HttpCacheability.Private:
            case HttpCacheability.ServerAndPrivate:
                cacheControlHeaderValue.NoCache = false;
                cacheControlHeaderValue.Private = true;
                cacheControlHeaderValue.Public = false;
                break;

            case HttpCacheability.Public:
                cacheControlHeaderValue.NoCache = false;
                cacheControlHeaderValue.Private = false;
                cacheControlHeaderValue.Public = true;
                break;

            default:

                throw new ArgumentOutOfRangeException(nameof(httpCacheability), httpCacheability, null);
        }

        headers.CacheControl = cacheControlHeaderValue;
    }

    /// <summary>
    /// Sets headers required by the browser to put the document in cache.
    /// </summary>
    /// <param name="httpCacheRevalidation">The default caching Revalidation method</param>
    public static void SetRevalidation(this ResponseHeaders headers, HttpCacheRevalidation httpCacheRevalidation)
    {
        var cacheControlHeaderValue = headers.CacheControl ?? new CacheControlHeaderValue();
        switch (httpCacheRevalidation)
        {
            case HttpCacheRevalidation.AllCaches:
                cacheControlHeaderValue.MustRevalidate = true;
                cacheControlHeaderValue.ProxyRevalidate = false;
                break;
            case HttpCacheRevalidation.ProxyCaches:
                cacheControlHeaderValue.MustRevalidate = false;
                cacheControlHeaderValue.ProxyRevalidate = true;
                break;
            case HttpCacheRevalidation.None:
                cacheControlHeaderValue.MustRevalidate = false;
                cacheControlHeaderValue.ProxyRevalidate = false;
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(httpCacheRevalidation), httpCacheRevalidation, null);
        }

        headers.CacheControl = cacheControlHeaderValue;
    }

    /// <summary>
    /// Signals all caches that the request and response should not be cached.
    /// </summary>
    /// <param name="value">Specifies if the No-Store directive should be set or not</param>
    public static void SetNoStore(this ResponseHeaders headers, bool value = true)
    {
        var cacheControlHeaderValue = headers.CacheControl ?? new CacheControlHeaderValue();
        cacheControlHeaderValue.NoStore = value;

        headers.CacheControl = cacheControlHeaderValue;
    }
}
