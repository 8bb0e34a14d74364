using System;
using System.Collections.Generic;

using CMS.Base.Internal;

using Moq;

namespace CMS.Modules.Tests
{
    /// <summary>Request of the host: none unless a test sets one with <see cref="SetRequest"/>.</summary>
    public class TestHttpContextRetriever : IHttpContextRetriever
    {
        private static IHttpContext mContext;


        public IHttpContext GetContext()
        {
            return mContext;
        }


        /// <summary>Sets the current request (null for none) with its URL and cookies.</summary>
        public static void SetRequest(string url, IDictionary<string, string> cookies = null)
        {
            if (url == null)
            {
                mContext = null;
                return;
            }

            var cookieCollection = new Mock<IRequestCookieCollection>();
            cookieCollection.Setup(c => c[It.IsAny<string>()]).Returns((string name) =>
            {
                string value;
                return ((cookies != null) && cookies.TryGetValue(name, out value)) ? Mock.Of<IHttpCookie>(cookie => cookie.Name == name && cookie.Value == value) : null;
            });

            var request = Mock.Of<IRequest>(r => r.Url == new Uri(url) && r.Cookies == cookieCollection.Object);
            mContext = Mock.Of<IHttpContext>(c => c.Request == request);
        }
    }
}
