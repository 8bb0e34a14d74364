using System.Collections.Generic;

namespace CMS.Base.Internal
{
    /// <summary>
    /// Cookies sent by the client.
    /// </summary>
    public interface IRequestCookieCollection
    {
        /// <summary>
        /// Cookie names.
        /// </summary>
        ICollection<string> Keys
        {
            get;
        }


        /// <summary>
        /// Returns the cookie, or null if it was not sent.
        /// </summary>
        /// <param name="name">Cookie name</param>
        IHttpCookie this[string name]
        {
            get;
        }
    }
}
