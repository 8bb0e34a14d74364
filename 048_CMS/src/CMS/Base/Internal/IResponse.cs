namespace CMS.Base.Internal
{
    /// <summary>
    /// HTTP response.
    /// </summary>
    public interface IResponse
    {
        /// <summary>
        /// Cookies sent to the client.
        /// </summary>
        IResponseCookieCollection Cookies
        {
            get;
        }


        /// <summary>
        /// Cache policy of the response.
        /// </summary>
        ICache Cache
        {
            get;
        }


        /// <summary>
        /// Content type of the response.
        /// </summary>
        string ContentType
        {
            get;
        }


        /// <summary>
        /// Response headers.
        /// </summary>
        IHeaderDictionary Headers
        {
            get;
        }


        /// <summary>
        /// Value of the Location header.
        /// </summary>
        string RedirectLocation
        {
            get;
            set;
        }


        /// <summary>
        /// HTTP status code.
        /// </summary>
        int StatusCode
        {
            get;
            set;
        }


        /// <summary>
        /// Adds the header.
        /// </summary>
        /// <param name="name">Header name</param>
        /// <param name="value">Header value</param>
        void AddHeader(string name, string value);


        /// <summary>
        /// Clears the response.
        /// </summary>
        void Clear();
    }
}
