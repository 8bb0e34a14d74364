using System.Collections.Generic;
using System.Linq;
using System.Web;

using CMS.Base.Internal;

namespace CMS.AspNet.Platform
{
    /// <summary>
    /// Cookies sent with a System.Web request; a missing cookie reads as null.
    /// </summary>
    internal class RequestCookieCollectionImpl : IRequestCookieCollection
    {
        private readonly HttpCookieCollection mCookies;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cookies">Cookies of the request</param>
        public RequestCookieCollectionImpl(HttpCookieCollection cookies)
        {
            mCookies = cookies;
        }


        public ICollection<string> Keys => mCookies.AllKeys.ToList();


        public IHttpCookie this[string name] => mCookies.AllKeys.Contains(name) ? new HttpCookieImpl(mCookies[name]) : null;
    }
}
