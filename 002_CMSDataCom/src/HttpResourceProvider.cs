/*
 * Fetches a URL as UTF-8 text, making up to three attempts. GetResource retries after a one-second
 * sleep only on a server protocol violation or a DataComException. ExecuteGetResource raises that
 * exception when an error response body is exactly "API plan limit exceeded". Any other
 * WebException propagates immediately. Other HTTP error statuses come back as an HttpResource
 * carrying the body and code.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;

using CMS.IO;

namespace CMS.DataCom
{
    public sealed class HttpResourceProvider : IHttpResourceProvider
    {
        private const int mMaxRequestCount = 3;
        /// <summary>
        /// Zero, the default, or any negative value leaves the request's own default timeout in
        /// place.
        /// </summary>
        private TimeSpan mTimeout = TimeSpan.Zero;
        private readonly TimeSpan mRequestExceptionDelay = TimeSpan.FromSeconds(1);

        public TimeSpan Timeout
        {
            get { return mTimeout; }
            set { mTimeout = value; }
        }

        public HttpResource GetResource(string locator)
        {
            // Trace: if attempts 1 and 2 hit the plan limit, each is followed by a one-second
            // sleep; on attempt 3 the DataComException is rethrown to the caller.
            for (int requestCount = 1; requestCount <= mMaxRequestCount; requestCount++)
            {
                try
                {
                    return ExecuteGetResource(locator);
                }
                catch (WebException ex)
                {
                    if (ex.Status != WebExceptionStatus.ServerProtocolViolation || requestCount == mMaxRequestCount)
                    {
                        throw;
                    }
                    Thread.Sleep(mRequestExceptionDelay);
                }
                catch (DataComException)
                {
                    if (requestCount == mMaxRequestCount)
                    {
                        throw;
                    }
                    Thread.Sleep(mRequestExceptionDelay);
                }
            }
            // On the last iteration every catch rethrows and success returns, so the loop cannot
            // end normally; this line only satisfies the compiler's return-path check.
            throw new Exception("[HttpResourceProvider.GetResource]: Unreachable code reached.");
        }

        private HttpResource ExecuteGetResource(string locator)
        {
            var request = WebRequest.Create(locator) as HttpWebRequest;
            if (mTimeout > TimeSpan.Zero)
            {
                // HttpWebRequest.Timeout is in whole milliseconds; the cast drops any fractional
                // part.
                request.Timeout = (int)mTimeout.TotalMilliseconds;
            }
            try
            {
                var response = request.GetResponse() as HttpWebResponse;
                return CreateResourceFromResponse(response);
            }
            catch (WebException ex)
            {
                // ProtocolError means the server replied with an error status. Its response is
                // still read, so callers can inspect the status and body.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    var resource = CreateResourceFromResponse(ex.Response as HttpWebResponse);
                    if (resource.Content == "API plan limit exceeded")
                    {
                        throw new DataComException(resource.Content, ex);
                    }
                    return resource;
                }
                throw;
            }
        }

        private HttpResource CreateResourceFromResponse(HttpWebResponse response)
        {
            // The body stays empty when no stream is returned or reading it raises
            // ProtocolViolationException; the status code is still reported.
            string content = string.Empty;
            try
            {
                using (var stream = response.GetResponseStream())
                {
                    if (stream != null)
                    {
                        // The body is decoded as UTF-8, whatever charset the response declares.
                        content = StreamReader.New(stream, Encoding.UTF8).ReadToEnd();
                    }
                }
            }
            catch (ProtocolViolationException)
            {
                content = string.Empty;
            }
            return new HttpResource(content, response.StatusCode);
        }
    }
}
