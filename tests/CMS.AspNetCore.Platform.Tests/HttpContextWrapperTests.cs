using System;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Text;

using CMS.AspNetCore.Platform.Internal;
using CMS.Base.Internal;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

using NUnit.Framework;

namespace CMS.AspNetCore.Platform.Tests
{
    /// <summary>
    /// The CMS wrappers of an ASP.NET Core context, reached through <see cref="HttpContextExtensions.GetProxy"/>.
    /// </summary>
    [TestFixture]
    public class HttpContextWrapperTests
    {
        private static DefaultHttpContext NewContext(string contentType = null, string body = "")
        {
            var context = new DefaultHttpContext();
            context.Request.Scheme = "https";
            context.Request.Host = new HostString("example.test");
            context.Request.Path = "/a b";
            context.Request.QueryString = new QueryString("?a=1&a=2");
            context.Request.ContentType = contentType;
            context.Request.Body = new MemoryStream(Encoding.UTF8.GetBytes(body));

            return context;
        }


        [Test]
        public void Request_ReadsUrlQueryHeadersAndCookies()
        {
            var context = NewContext();
            context.Request.Headers.UserAgent = "UA/1";
            context.Request.Headers.AcceptLanguage = "en-US,cs;q=0.5";
            context.Request.Headers.Cookie = "k=v";

            var request = context.GetProxy().Request;

            Assert.AreEqual("/a%20b?a=1&a=2", request.RawUrl);
            Assert.AreEqual("https://example.test/a%20b?a=1&a=2", request.Url.AbsoluteUri);
            Assert.AreEqual("1,2", request.QueryString["a"].ToString());
            Assert.IsTrue(request.IsSecureConnection);
            Assert.AreEqual("UA/1", request.UserAgent);
            Assert.AreEqual(new[] { "en-US", "cs;q=0.5" }, request.UserLanguages);
            Assert.IsNull(request.UrlReferrer);
            Assert.AreEqual(0, request.Form.Count);

            var cookie = request.Cookies["k"];
            Assert.AreEqual("v", cookie.Value);
            Assert.AreEqual(DateTime.MinValue, cookie.Expires);
            Assert.AreEqual(SameSiteMode.Unspecified, cookie.SameSite);
            Assert.IsNull(request.Cookies["missing"]);
        }


        [Test]
        public void Request_ReadsBodyThenForm()
        {
            var request = NewContext("application/x-www-form-urlencoded", "x=1&y=2").GetProxy().Request;

            Assert.AreEqual("x=1&y=2", request.ReadRequestBodyAsString());
            Assert.AreEqual("1", request.Form["x"].ToString());
            Assert.AreEqual(0, request.Form.Files.Count);
        }


        [Test]
        public void Request_ReadsUploadedFiles()
        {
            string body = "--b\r\nContent-Disposition: form-data; name=\"f\"; filename=\"a.txt\"\r\nContent-Type: text/plain\r\n\r\nabc\r\n--b--\r\n";

            var files = NewContext("multipart/form-data; boundary=b", body).GetProxy().Request.Form.Files;

            Assert.AreEqual(1, files.Count);
            Assert.AreEqual("a.txt", files[0].FileName);
            Assert.AreEqual("text/plain", files[0].ContentType);
            Assert.AreEqual(3, files[0].ContentLength);
            Assert.AreEqual("abc", new StreamReader(files[0].InputStream).ReadToEnd());
        }


        [Test]
        public void ResponseCookies_AreWrittenReadBackAndDeleted()
        {
            var context = NewContext();
            var cookies = context.GetProxy().Response.Cookies;

            var cookie = cookies.GetNewCookie("n");
            Assert.AreEqual(SameSiteMode.Unspecified, cookie.SameSite);
            cookie.Value = "1";
            cookie.HttpOnly = true;
            cookie.Path = "/";
            cookies.Append(cookie);
            cookies.Append(cookies.GetNewCookie("plain"));

            Assert.AreSame(cookie, cookies["n"]);
            Assert.AreEqual(new[] { "n=1; path=/; httponly", "plain=; path=/" }, context.Response.Headers.SetCookie.ToArray());

            cookies.Delete("n");

            Assert.Less(cookies["n"].Expires, DateTime.Now);
            StringAssert.StartsWith("n=; expires=Thu, 01 Jan 1970", context.Response.Headers.SetCookie.Last());
        }


        [Test]
        public void Response_SetsStatusHeadersCacheAndClears()
        {
            var context = NewContext();
            var response = context.GetProxy().Response;

            response.StatusCode = 404;
            response.RedirectLocation = "/x";
            response.AddHeader("X-A", "1");
            response.Cache.SetCacheability(HttpCacheability.Public);
            response.Cache.SetRevalidation(HttpCacheRevalidation.AllCaches);
            response.Cache.SetETag("\"v1\"");
            response.Cookies.Append(response.Cookies.GetNewCookie("c"));

            Assert.AreEqual("/x", context.Response.Headers.Location.ToString());
            Assert.Throws<ArgumentException>(() => response.AddHeader("x-a", "2"));
            Assert.AreEqual("public, must-revalidate", context.Response.Headers.CacheControl.ToString());
            Assert.AreEqual("\"v1\"", context.Response.Headers.ETag.ToString());

            response.Clear();

            Assert.AreEqual(200, response.StatusCode);
            Assert.IsNull(response.RedirectLocation);
            Assert.IsEmpty(response.Cookies.Keys);
        }


        [Test]
        public void Session_ReadsWritesAndAbandons()
        {
            var context = NewContext();
            var cache = new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions()));
            context.Features.Set<ISessionFeature>(new SessionFeature { Session = new DistributedSession(cache, "key", TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true) });
            var session = context.GetProxy().Session;

            session["count"] = 5;
            session["name"] = "Ann";
            session.Remove("name");

            Assert.AreEqual("5", session["count"]);
            Assert.IsNull(session["name"]);
            Assert.AreEqual(new[] { "count" }, session.Keys.ToArray());

            session.Abandon();

            Assert.IsEmpty(session.Keys);
            StringAssert.StartsWith(SessionDefaults.CookieName + "=; expires=Thu, 01 Jan 1970", context.Response.Headers.SetCookie.ToString());
        }


        [Test]
        public void User_AndItems_GoToTheContext()
        {
            var context = NewContext();
            var proxy = context.GetProxy();
            var user = new ClaimsPrincipal(new ClaimsIdentity("test"));

            proxy.User = user;
            proxy.Items["k"] = 1;

            Assert.AreSame(user, context.User);
            Assert.AreEqual(1, context.Items["k"]);
            Assert.IsNull(proxy.Items["missing"]);
            Assert.Throws<ArgumentException>(() => proxy.User = null);
        }
    }
}
