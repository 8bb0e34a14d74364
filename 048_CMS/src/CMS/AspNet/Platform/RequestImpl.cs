using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;

using CMS.Base.Internal;

namespace CMS.AspNet.Platform
{
    /// <summary>
    /// CMS proxy of a System.Web request. The collection wrappers are made on first access.
    /// </summary>
    internal class RequestImpl : IRequest
    {
        private readonly HttpRequestBase mRequest;
        private IHeaderDictionary mHeaders;
        private IQueryCollection mQueryString;
        private IFormCollection mForm;
        private IRequestCookieCollection mCookies;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="request">Wrapped request</param>
        public RequestImpl(HttpRequestBase request)
        {
            mRequest = request;
        }


        public string RawUrl => mRequest.RawUrl;


        public Uri Url => mRequest.Url;


        public IHeaderDictionary Headers => mHeaders ?? (mHeaders = new HeaderDictionaryImpl(mRequest.Headers));


        public IQueryCollection QueryString => mQueryString ?? (mQueryString = new NameValueCollectionImpl(mRequest.QueryString, null));


        public IRequestCookieCollection Cookies => mCookies ?? (mCookies = new RequestCookieCollectionImpl(mRequest.Cookies));


        public string HttpMethod => mRequest.HttpMethod;


        public string UserAgent => mRequest.UserAgent ?? string.Empty;


        public Uri UrlReferrer => mRequest.UrlReferrer;


        public string[] UserLanguages => mRequest.UserLanguages ?? new string[0];


        public bool IsSecureConnection => mRequest.IsSecureConnection;


        public string UserHostAddress => mRequest.UserHostAddress;


        public IFormCollection Form => mForm ?? (mForm = new NameValueCollectionImpl(mRequest.Form, mRequest.Files));


        public IRequestContext RequestContext => new RequestContextImpl(mRequest.RequestContext);


        /// <summary>
        /// Returns the original URL of a rewritten request, null if the request was not rewritten.
        /// </summary>
        public string GetServerVariableHttpOriginalUrl() => mRequest.ServerVariables["HTTP_X_ORIGINAL_URL"];


        public string ReadRequestBodyAsString()
        {
            // The body is read from its start and left there, so the framework and later readers still see all of it.
            var body = mRequest.InputStream;
            body.Position = 0;
            var reader = new StreamReader(body, mRequest.ContentEncoding, true);
            var text = reader.ReadToEnd();
            body.Position = 0;

            return text;
        }


        public Task<string> ReadRequestBodyAsStringAsync() => Task.FromResult(ReadRequestBodyAsString());
    }
}
