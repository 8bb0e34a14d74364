/*
 * Writes cookies to an ASP.NET Core response and records each appended or deleted cookie by name,
 * so later code in the same request can read back what was set. Append records the cookie, turns a
 * null value into an empty string and writes the cookie with its options. Delete records an
 * expired cookie and asks ASP.NET Core to delete it.
 */
using System;
using System.Collections.Generic;

using CMS.Base.Internal;

using Microsoft.AspNetCore.Http;

using Http = Microsoft.AspNetCore.Http;

namespace CMS.AspNetCore.Platform
{
    internal class ResponseCookieCollectionImpl : IResponseCookieCollection
    {
        private readonly Http.IResponseCookies mResponseCookies;
        private readonly IDictionary<string, IHttpCookie> mAppendedCookies;


        public ResponseCookieCollectionImpl(Http.IResponseCookies responseCookies)
        {
            mResponseCookies = responseCookies;
            mAppendedCookies = new Dictionary<string, IHttpCookie>();
        }


        public ICollection<string> Keys => mAppendedCookies.Keys;


        public IHttpCookie this[string name]
        {
            get
            {
                if (!mAppendedCookies.TryGetValue(name, out var cookie))
                {
                    return null;
                }

                return cookie;
            }
        }


        public void Update(IHttpCookie existingCookie)
        {
            Append(existingCookie);
        }


        public void Append(IHttpCookie cookie)
        {
            // Appending the same name twice keeps only the latest cookie in the record, while both
            // are written to the response.
            mAppendedCookies[cookie.Name] = cookie;
            cookie.Value ??= string.Empty;

            var cookieOptions = cookie.ToCookieOptions();
            if (cookieOptions != null)
            {
                mResponseCookies.Append(cookie.Name, cookie.Value, cookieOptions);
            }
            else
            {
                mResponseCookies.Append(cookie.Name, cookie.Value);
            }
        }


        public void Delete(string key)
        {
            // One year in the past, so the recorded cookie reads as already expired.
            var jan1No1 = DateTime.Now.AddYears(-1);

            // forces cookie to expire immediately
            if (!mAppendedCookies.TryGetValue(key, out var value))
            {
                // A name that was never appended is still recorded, so a later lookup returns an
                // expired cookie rather than null.
                mAppendedCookies.Add(key, new HttpCookieImpl(key, string.Empty, new CookieOptions
                {
                    Expires = jan1No1
                }));
            }
            else
            {
                value.Expires = jan1No1;
            }

            mResponseCookies.Delete(key);
        }


        internal void Clear()
        {
            // Only the record is cleared; this call does not touch the response.
            mAppendedCookies.Clear();
        }

        #region IResponseCookies

        public IHttpCookie GetNewCookie(string name)
        {
            return new HttpCookieImpl(name);
        }

        #endregion
    }
}
