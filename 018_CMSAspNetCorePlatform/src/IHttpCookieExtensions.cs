/*
 * Converts a CMS cookie into the ASP.NET Core options used when writing it to a response. It
 * reuses the stored options of the built-in cookie type and copies the attributes of any other
 * implementation.
 */
using CMS.Base.Internal;

using Microsoft.AspNetCore.Http;

namespace CMS.AspNetCore.Platform
{
    internal static class IHttpCookieExtensions
    {
        public static CookieOptions ToCookieOptions(this IHttpCookie cookie)
        {
            // avoids creation of new CookieOptions from HttpCookieImpl instances
            if (cookie is HttpCookieImpl concreteCookie)
            {
                // This can be null when no attribute was set, in which case the response
                // collection appends the cookie without options.
                return concreteCookie.Options;
            }

            var cookieOptions = new CookieOptions
            {
                Expires = cookie.Expires > System.DateTime.MinValue ? cookie.Expires : null,
                HttpOnly = cookie.HttpOnly,
                Domain = cookie.Domain,
                Path = cookie.Path,
                SameSite = cookie.SameSite,
                Secure = cookie.Secure,
            };

            return cookieOptions;
        }
    }
}
