/*
 * Wraps an ASP.NET Core request for the CMS request interface. Headers, query, cookies, form and
 * request context are wrapped lazily and cached per instance. The URL, the header-derived values
 * and the client address are recomputed on each read. Reading the form or the body turns on
 * buffering and rewinds the stream, so the form parser and the string readers can read the body
 * repeatedly and in any order.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using CMS.Base;
using CMS.Base.Internal;
using CMS.Core;
using CMS.Helpers;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;

using Http = Microsoft.AspNetCore.Http;
using IFormCollection = CMS.Base.Internal.IFormCollection;
using IHeaderDictionary = CMS.Base.Internal.IHeaderDictionary;
using IQueryCollection = CMS.Base.Internal.IQueryCollection;
using IRequestCookieCollection = CMS.Base.Internal.IRequestCookieCollection;

namespace CMS.AspNetCore.Platform
{
    internal class RequestImpl : IRequest
    {
        private const string HEADER_USER_AGENT = "User-Agent";
        private const string HEADER_REFERRER = "Referer";
        private const string HEADER_USER_LANGUAGES = "Accept-Language";
        private readonly Http.HttpRequest mRequest;
        private IRequestCookieCollection mCookies;
        private IRequestContext mRequestContext;
        private IHeaderDictionary mHeaderDictionary;
        private IQueryCollection mQueryCollection;
        private IFormCollection mFormCollection;


        public RequestImpl(Http.HttpRequest request)
        {
            this.mRequest = request;
        }


        /// <summary>
        /// This is the path plus query of the encoded URL, for example /a/b?x=1.
        /// </summary>
        public string RawUrl => Url.PathAndQuery;


        /// <summary>
        /// The URL is rebuilt from scheme, host, path base, path and query on every call, and
        /// nothing is cached.
        /// </summary>
        public System.Uri Url => new(UriHelper.GetEncodedUrl(mRequest));


        public IHeaderDictionary Headers => mHeaderDictionary ??= new HeaderDictionaryImpl(mRequest.Headers);


        public IQueryCollection QueryString => mQueryCollection ??= new QueryCollectionImpl(mRequest.Query);


        public IRequestCookieCollection Cookies => mCookies ??= new RequestCookieCollectionImpl(mRequest.Cookies);


        public string HttpMethod => mRequest.Method;


        public string UserAgent
        {
            get
            {
                if (!mRequest.Headers.TryGetValue(HEADER_USER_AGENT, out var value))
                {
                    return string.Empty;
                }

                // If the header has several values, the StringValues string conversion joins them
                // with commas.
                return value;
            }
        }


        public System.Uri UrlReferrer
        {
            get
            {
                if (!mRequest.Headers.TryGetValue(HEADER_REFERRER, out var referrer))
                {
                    return null;
                }

                // The header must hold an absolute URI; a relative or malformed value yields null.
                return System.Uri.TryCreate(referrer.ToString(), System.UriKind.Absolute, out var referrerUri) ? referrerUri : null;
            }
        }


        public string[] UserLanguages
        {
            get
            {
                if (!mRequest.Headers.TryGetValue(HEADER_USER_LANGUAGES, out var value))
                {
                    return new string[] { };
                }

                // Entries keep their quality suffixes and spaces, so "en-US,en;q=0.9" splits into
                // "en-US" and "en;q=0.9".
                return value.ToString().Split(',');
            }
        }


        public bool IsSecureConnection => mRequest.IsHttps;


        public string UserHostAddress
        {
            get
            {
                var connectionFeature = mRequest.HttpContext
                    .Features.Get<IHttpConnectionFeature>();
                if (connectionFeature == null)
                {
                    return string.Empty;
                }

                // Returns an empty string when the server reports no remote address.
                return connectionFeature.RemoteIpAddress?.ToString() ?? string.Empty;
            }
        }


        public IFormCollection Form
        {
            get
            {
                // A request without form content type gets a shared empty collection, so callers
                // never see null and the body is not parsed.
                if (!mRequest.HasFormContentType)
                {
                    return emptyFormCollection;
                }

                if (mFormCollection == null)
                {
                    // Buffering and rewinding first lets the form parser start from the beginning
                    // even if the body was read earlier, and keeps the body rewindable for later
                    // reads.
                    mRequest.EnableBuffering();
                    mRequest.Body.Position = 0;

                    mFormCollection = new FormCollectionImpl(mRequest.Form);
                }

                return mFormCollection;
            }
        }


        /// <summary>
        /// Shared by every request without form content; it holds no state.
        /// </summary>
        private static IFormCollection emptyFormCollection = new EmptyFormCollection();

        /// <summary>
        /// Null-object form collection: every lookup misses and its file collection is empty.
        /// </summary>
        private class EmptyFormCollection : IFormCollection
        {
            public StringValues this[string key] => StringValues.Empty;


            public int Count => 0;


            public ICollection<string> Keys { get; } = new string[] { };


            public IUploadedFilesCollection Files => emptyFilesCollection;


            public bool ContainsKey(string key) => false;


            public IEnumerator<KeyValuePair<string, StringValues>> GetEnumerator() => Enumerable.Empty<KeyValuePair<string, StringValues>>().GetEnumerator();


            public bool TryGetValue(string key, out StringValues value)
            {
                value = StringValues.Empty;

                return false;
            }


            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

            private static IUploadedFilesCollection emptyFilesCollection = new EmptyUploadedFilesCollection();

            private class EmptyUploadedFilesCollection : IUploadedFilesCollection
            {
                /// <summary>
                /// Any index yields null instead of throwing, since the collection has no files.
                /// </summary>
                public IUploadedFile this[int index] => null;

                public int Count => 0;
            }
        }


        public IRequestContext RequestContext => mRequestContext ??= new RequestContextImpl(mRequest.HttpContext);


        /// <summary>
        /// Returns null; no original-URL server variable is read here.
        /// </summary>
        public string GetServerVariableHttpOriginalUrl()
        {
            return null;
        }


        public string ReadRequestBodyAsString()
        {
            // ReadToEnd is synchronous, so synchronous I/O is enabled first for servers such as
            // Kestrel that refuse it by default.
            AllowSynchronousIO();

            string requestBody;
            using (var readStream = GetRequestBodyStreamReader())
            {
                requestBody = readStream.ReadToEnd();
            }

            // Reset request body stream position
            mRequest.Body.Position = 0;

            return requestBody;
        }


        /// <summary>
        /// Works like the synchronous reader but awaits the read, so synchronous I/O does not need
        /// to be enabled.
        /// </summary>
        public async Task<string> ReadRequestBodyAsStringAsync()
        {
            string requestBody;
            using (var readStream = GetRequestBodyStreamReader())
            {
                requestBody = await readStream.ReadToEndAsync();
            }

            // Reset request body stream position
            mRequest.Body.Position = 0;

            return requestBody;
        }


        private StreamReader GetRequestBodyStreamReader()
        {
            // EnableBuffering makes the body seekable, and rewinding ensures the whole body is
            // read even after earlier partial reads.
            mRequest.EnableBuffering();
            mRequest.Body.Position = 0;

            // The charset in Content-Type picks the encoding, falling back to UTF-8 when none is
            // given; a byte order mark in the body overrides it.
            var encoding = mRequest.GetTypedHeaders()?.ContentType?.Encoding ?? Encoding.UTF8;
            // leaveOpen keeps the request body open after the reader is disposed, so it can be
            // rewound and read again.
            return new StreamReader(mRequest.Body, encoding, true, leaveOpen: true);
        }


        private void AllowSynchronousIO()
        {
            // When the server exposes no body control feature, nothing is changed.
            var ioBodyFeature = mRequest.HttpContext.Features.Get<IHttpBodyControlFeature>();
            if (ioBodyFeature != null)
            {
                ioBodyFeature.AllowSynchronousIO = true;
            }
        }
    }
}
