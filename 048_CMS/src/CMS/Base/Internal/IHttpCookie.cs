using System;

using Microsoft.AspNetCore.Http;

namespace CMS.Base.Internal
{
    /// <summary>
    /// HTTP cookie.
    /// </summary>
    public interface IHttpCookie
    {
        /// <summary>
        /// Name.
        /// </summary>
        string Name
        {
            get;
            set;
        }


        /// <summary>
        /// Value.
        /// </summary>
        string Value
        {
            get;
            set;
        }


        /// <summary>
        /// Expiration; <see cref="DateTime.MinValue"/> for a session cookie.
        /// </summary>
        DateTime Expires
        {
            get;
            set;
        }


        /// <summary>
        /// True if scripts on the client cannot read the cookie.
        /// </summary>
        bool HttpOnly
        {
            get;
            set;
        }


        /// <summary>
        /// Domain.
        /// </summary>
        string Domain
        {
            get;
            set;
        }


        /// <summary>
        /// Path.
        /// </summary>
        string Path
        {
            get;
            set;
        }


        /// <summary>
        /// SameSite mode.
        /// </summary>
        SameSiteMode SameSite
        {
            get;
            set;
        }


        /// <summary>
        /// True if the cookie is sent only over HTTPS.
        /// </summary>
        bool Secure
        {
            get;
            set;
        }
    }
}
