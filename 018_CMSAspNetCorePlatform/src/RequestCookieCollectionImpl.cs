/*
 * Looks up request cookies by name and wraps each found value in a new cookie object with no
 * options. A name that is not present returns null.
 */
using System.Collections.Generic;

using CMS.Base.Internal;

using Http = Microsoft.AspNetCore.Http;

namespace CMS.AspNetCore.Platform
{
    internal class RequestCookieCollectionImpl : IRequestCookieCollection
    {
        private readonly Http.IRequestCookieCollection mRequestCookies;


        public RequestCookieCollectionImpl(Http.IRequestCookieCollection requestCookies)
        {
            mRequestCookies = requestCookies;
        }


        public ICollection<string> Keys => mRequestCookies.Keys;


        public IHttpCookie this[string name]
        {
            get
            {
                if (!mRequestCookies.TryGetValue(name, out var value))
                {
                    return null;
                }

                // A fresh wrapper is built on every read, so changes made to it do not affect
                // later lookups.
                return new HttpCookieImpl(name, value, null);
            }
        }
    }
}
