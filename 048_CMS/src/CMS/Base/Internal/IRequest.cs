using System;
using System.Threading.Tasks;

namespace CMS.Base.Internal
{
    /// <summary>
    /// HTTP request.
    /// </summary>
    public interface IRequest
    {
        /// <summary>
        /// Path and query of the request.
        /// </summary>
        string RawUrl
        {
            get;
        }


        /// <summary>
        /// Absolute URL of the request.
        /// </summary>
        Uri Url
        {
            get;
        }


        /// <summary>
        /// Request headers.
        /// </summary>
        IHeaderDictionary Headers
        {
            get;
        }


        /// <summary>
        /// Query string values.
        /// </summary>
        IQueryCollection QueryString
        {
            get;
        }


        /// <summary>
        /// Cookies sent by the client.
        /// </summary>
        IRequestCookieCollection Cookies
        {
            get;
        }


        /// <summary>
        /// HTTP method.
        /// </summary>
        string HttpMethod
        {
            get;
        }


        /// <summary>
        /// User agent of the client.
        /// </summary>
        string UserAgent
        {
            get;
        }


        /// <summary>
        /// URL of the referring page.
        /// </summary>
        Uri UrlReferrer
        {
            get;
        }


        /// <summary>
        /// Languages accepted by the client.
        /// </summary>
        string[] UserLanguages
        {
            get;
        }


        /// <summary>
        /// True if the connection uses HTTPS.
        /// </summary>
        bool IsSecureConnection
        {
            get;
        }


        /// <summary>
        /// IP address of the client.
        /// </summary>
        string UserHostAddress
        {
            get;
        }


        /// <summary>
        /// Posted form values and files.
        /// </summary>
        IFormCollection Form
        {
            get;
        }


        /// <summary>
        /// Routing context of the request.
        /// </summary>
        IRequestContext RequestContext
        {
            get;
        }


        /// <summary>
        /// Returns the original URL given by the server variable HTTP_X_ORIGINAL_URL.
        /// </summary>
        string GetServerVariableHttpOriginalUrl();


        /// <summary>
        /// Reads the request body as a string.
        /// </summary>
        string ReadRequestBodyAsString();


        /// <summary>
        /// Reads the request body as a string.
        /// </summary>
        Task<string> ReadRequestBodyAsStringAsync();
    }
}
