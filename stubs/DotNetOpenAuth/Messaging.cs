// Stand-in for DotNetOpenAuth (not served by any package registry): the error of an OAuth protocol exchange and the
// incoming request of an OAuth step.
using System;
using System.Collections.Specialized;
using System.Web;

namespace DotNetOpenAuth.Messaging
{
    /// <summary>Error of an OAuth protocol exchange; the inner exception tells the cause.</summary>
    public class ProtocolException : Exception
    {
        public ProtocolException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }


    /// <summary>Incoming request of an OAuth step: its URL and query.</summary>
    public class HttpRequestInfo
    {
        public Uri Url { get; private set; }

        public NameValueCollection QueryString { get; private set; }


        public HttpRequestInfo(HttpRequest request)
        {
            Url = request.Url;
            QueryString = new NameValueCollection(request.QueryString);
        }
    }
}
