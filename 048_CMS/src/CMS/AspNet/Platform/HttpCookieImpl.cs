using System;

using CMS.Base.Internal;

using Microsoft.AspNetCore.Http;

namespace CMS.AspNet.Platform
{
    /// <summary>
    /// CMS proxy of a System.Web cookie.
    /// </summary>
    internal class HttpCookieImpl : IHttpCookie
    {
        private readonly System.Web.HttpCookie mCookie;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cookie">Wrapped cookie</param>
        public HttpCookieImpl(System.Web.HttpCookie cookie)
        {
            mCookie = cookie;
        }


        public string Name
        {
            get => mCookie.Name;
            set => mCookie.Name = value;
        }


        public string Value
        {
            get => mCookie.Value;
            set => mCookie.Value = value;
        }


        public DateTime Expires
        {
            get => mCookie.Expires;
            set => mCookie.Expires = value;
        }


        public bool HttpOnly
        {
            get => mCookie.HttpOnly;
            set => mCookie.HttpOnly = value;
        }


        public string Domain
        {
            get => mCookie.Domain;
            set => mCookie.Domain = value;
        }


        public string Path
        {
            get => mCookie.Path;
            set => mCookie.Path = value;
        }


        /// <summary>
        /// Kept by the proxy: a request cookie carries no same-site mode.
        /// </summary>
        public SameSiteMode SameSite
        {
            get;
            set;
        }


        public bool Secure
        {
            get => mCookie.Secure;
            set => mCookie.Secure = value;
        }
    }
}
