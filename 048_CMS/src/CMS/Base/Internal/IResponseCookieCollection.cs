using System.Collections.Generic;

namespace CMS.Base.Internal
{
    /// <summary>
    /// Cookies sent to the client with the response.
    /// </summary>
    public interface IResponseCookieCollection
    {
        /// <summary>
        /// Names of the cookies added to the response.
        /// </summary>
        ICollection<string> Keys
        {
            get;
        }


        /// <summary>
        /// Returns the cookie added to the response, or null.
        /// </summary>
        /// <param name="name">Cookie name</param>
        IHttpCookie this[string name]
        {
            get;
        }


        /// <summary>
        /// Sends the changed cookie again.
        /// </summary>
        /// <param name="existingCookie">Cookie</param>
        void Update(IHttpCookie existingCookie);


        /// <summary>
        /// Adds the cookie to the response.
        /// </summary>
        /// <param name="cookie">Cookie</param>
        void Append(IHttpCookie cookie);


        /// <summary>
        /// Makes the client delete the cookie.
        /// </summary>
        /// <param name="key">Cookie name</param>
        void Delete(string key);


        /// <summary>
        /// Creates a new cookie, not yet added to the response.
        /// </summary>
        /// <param name="name">Cookie name</param>
        IHttpCookie GetNewCookie(string name);
    }
}
