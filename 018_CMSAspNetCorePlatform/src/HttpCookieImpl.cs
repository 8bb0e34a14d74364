/*
 * Holds a cookie's name and value plus optional CookieOptions, which stay null until a setter
 * needs them. Cookies read from a request therefore carry no options. Each getter maps missing
 * options to a default (false, null, Unspecified or DateTime.MinValue), and each setter creates
 * the options on demand.
 */
using CMS.Base.Internal;

using Microsoft.AspNetCore.Http;

namespace CMS.AspNetCore.Platform
{
    internal class HttpCookieImpl : IHttpCookie
    {
        /// <summary>
        /// Kept internal so the cookie extension can pass these exact options to ASP.NET Core
        /// without copying them; null while no attribute has been set.
        /// </summary>
        internal CookieOptions Options { get; private set; }

        public HttpCookieImpl(string name)
        {
            Name = name;
        }


        public HttpCookieImpl(string name, string value, CookieOptions cookieOptions)
        {
            Name = name;
            Value = value;
            Options = cookieOptions;
        }


        public string Name { get; set; }


        public string Value { get; set; }


        public System.DateTime Expires
        {
            get
            {
                // No options, or no expiry, reads as DateTime.MinValue, which marks a session
                // cookie.
                if (Options?.Expires == null)
                {
                    return System.DateTime.MinValue;
                }

                var dateTimeOffset = Options.Expires.Value;

                if (dateTimeOffset == System.DateTimeOffset.MinValue)
                {
                    return System.DateTime.MinValue;
                }

                // The offset extremes map straight to the DateTime extremes without any local-time
                // conversion.
                if (dateTimeOffset == System.DateTimeOffset.MaxValue)
                {
                    return System.DateTime.MaxValue;
                }

                // The stored offset is UTC and DateTime has Unspecified kind, which ToLocalTime
                // treats as UTC. For example, setting 12:00 local at UTC+2 stores 10:00+00:00 and
                // reads back as 12:00.
                return dateTimeOffset.DateTime.ToLocalTime();
            }
            set
            {
                Options ??= new CookieOptions();
                // Any value at or below MinValue clears the expiry, making a session cookie; later
                // values are stored in UTC.
                Options.Expires = (value > System.DateTime.MinValue) ? new System.DateTimeOffset(value.ToUniversalTime()) : null;
            }
        }


        public bool HttpOnly
        {
            get => Options?.HttpOnly == true;
            set
            {
                Options ??= new CookieOptions();
                Options.HttpOnly = value;
            }
        }


        public string Domain
        {
            get => Options?.Domain;
            set
            {
                Options ??= new CookieOptions();
                Options.Domain = value;
            }
        }


        public string Path
        {
            get => Options?.Path;
            set
            {
                Options ??= new CookieOptions();
                Options.Path = value;
            }
        }


        public SameSiteMode SameSite
        {
            get => Options?.SameSite ?? SameSiteMode.Unspecified;
            set
            {
                Options ??= new CookieOptions();
                Options.SameSite = value;
            }
        }


        public bool Secure
        {
            get => Options?.Secure == true;
            set
            {
                Options ??= new CookieOptions();
                Options.Secure = value;
            }
        }
    }
}
