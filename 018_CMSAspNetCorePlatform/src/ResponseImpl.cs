/*
 * Wraps an ASP.NET Core response for the CMS response interface. The cookie, cache and header
 * wrappers are created lazily and cached, so state such as recorded cookies lasts as long as the
 * wrapper. Status, content type and redirect location read and write the underlying response
 * directly.
 */
using CMS.Base.Internal;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Net.Http.Headers;

using Http = Microsoft.AspNetCore.Http;
using IHeaderDictionary = CMS.Base.Internal.IHeaderDictionary;

namespace CMS.AspNetCore.Platform
{
    internal class ResponseImpl : IResponse
    {
        private readonly Http.HttpResponse mResponse;
        private IResponseCookieCollection mCookies;
        private ICache mCache;
        private IHeaderDictionary mHeaderDictionary;


        public ResponseImpl(HttpResponse response)
        {
            mResponse = response;
        }


        public IResponseCookieCollection Cookies => mCookies ??= new ResponseCookieCollectionImpl(mResponse.Cookies);


        public ICache Cache => mCache ??= new CachePolicyImpl(mResponse);


        /// <summary>
        /// An absent Content-Type header yields null through the StringValues string conversion.
        /// </summary>
        public string ContentType => Headers[HeaderNames.ContentType];


        public IHeaderDictionary Headers => mHeaderDictionary ??= new HeaderDictionaryImpl(mResponse.Headers);



        public string RedirectLocation
        {
            get => mResponse.Headers[HeaderNames.Location];
            set => mResponse.Headers[HeaderNames.Location] = value;
        }


        public int StatusCode
        {
            get => mResponse.StatusCode;
            set => mResponse.StatusCode = value;
        }


        public void AddHeader(string name, string value)
        {
            // Goes through the header wrapper's Add, so adding a header name that already exists
            // throws instead of appending.
            Headers.Add(name, value);
        }


        public void Clear()
        {
            // Clearing the response resets status, headers and body, and throws if the response
            // has already started. The cookie record is then cleared to match.
            mResponse.Clear();
            ((ResponseCookieCollectionImpl)Cookies).Clear();
        }
    }
}
