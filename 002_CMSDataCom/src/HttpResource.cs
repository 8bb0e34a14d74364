/*
 * Immutable result of an HTTP fetch, holding the body text and status code. The code can be an
 * error status, because HttpResourceProvider returns protocol-error responses instead of throwing
 * them.
 */
using System.Net;

namespace CMS.DataCom
{
    public sealed class HttpResource
    {
        private string mContent;
        public string Content => mContent;

        private HttpStatusCode mStatusCode = HttpStatusCode.OK;

        public HttpStatusCode StatusCode => mStatusCode;

        public HttpResource(string content, HttpStatusCode statusCode)
        {
            mContent = content;
            mStatusCode = statusCode;
        }
    }
}
