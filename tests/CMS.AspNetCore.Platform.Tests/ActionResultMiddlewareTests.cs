using System;
using System.IO;
using System.Net.Mime;
using System.Text;
using System.Threading.Tasks;

using CMS.AspNetCore.Platform.Routing.Internal;
using CMS.Base.Internal;
using CMS.Base.Routing;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

using NUnit.Framework;

namespace CMS.AspNetCore.Platform.Tests
{
    /// <summary>
    /// Requests served by the pipeline that <see cref="ActionResultMiddlewareExtensions.UseActionResultMiddleware"/> builds, as the host builds it.
    /// </summary>
    [TestFixture]
    public class ActionResultMiddlewareTests
    {
        private class TestActionResultService : IActionResultService
        {
            public static CMSActionResult Result;

            public CMSActionResult GetActionResult() => Result;
        }


        private static async Task<HttpContext> Serve(CMSActionResult result, Action<HttpRequest> prepareRequest = null)
        {
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddMvcCore();
            services.AddScoped<TestActionResultService>();
            var provider = services.BuildServiceProvider();

            var app = new ApplicationBuilder(provider);
            app.UseActionResultMiddleware(typeof(TestActionResultService));
            var pipeline = app.Build();

            var context = new DefaultHttpContext { RequestServices = provider.CreateScope().ServiceProvider };
            context.Request.Method = HttpMethods.Get;
            context.Response.Body = new MemoryStream();
            prepareRequest?.Invoke(context.Request);

            TestActionResultService.Result = result;
            await pipeline(context);

            return context;
        }


        private static string Body(HttpContext context) => Encoding.UTF8.GetString(((MemoryStream)context.Response.Body).ToArray());


        [Test]
        public async Task Content_WritesBodyStatusAndCacheHeaders()
        {
            var context = await Serve(new CMSContentResult
            {
                Content = "hi",
                ContentType = "text/plain",
                StatusCode = 202,
                Cacheability = HttpCacheability.Private,
                CacheRevalidation = HttpCacheRevalidation.ProxyCaches,
                NoStore = true,
                LastModified = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc)
            });

            Assert.AreEqual(202, context.Response.StatusCode);
            Assert.AreEqual("hi", Body(context));
            Assert.AreEqual("text/plain", context.Response.ContentType);
            Assert.AreEqual("no-store, proxy-revalidate, private", context.Response.Headers.CacheControl.ToString());
            Assert.AreEqual("Thu, 02 Jan 2020 03:04:05 GMT", context.Response.Headers.LastModified.ToString());
        }


        [Test]
        public async Task ForceCaching_OverridesTheOtherCacheSettings()
        {
            var context = await Serve(new CMSContentResult { Content = "", ForceCaching = true, NoStore = true, Cacheability = HttpCacheability.NoCache });

            Assert.AreEqual(200, context.Response.StatusCode);
            Assert.AreEqual("public, must-revalidate", context.Response.Headers.CacheControl.ToString());
        }


        [TestCase(true, false, 301)]
        [TestCase(false, true, 303)]
        [TestCase(false, false, 302)]
        public async Task Redirect_SetsStatusAndLocation(bool permanent, bool seeOther, int expectedStatus)
        {
            var context = await Serve(new CMSRedirectResult { Url = "/target?x=1", Permanent = permanent, SeeOther = seeOther });

            Assert.AreEqual(expectedStatus, context.Response.StatusCode);
            Assert.AreEqual("/target?x=1", context.Response.Headers.Location.ToString());
        }


        private static readonly object[] StatusResults =
        {
            new object[] { new CMSNotFoundResult(), 404 },
            new object[] { new CMSForbiddenResult(), 403 },
            new object[] { new CMSUnauthorizedResult(), 401 },
        };


        [TestCaseSource(nameof(StatusResults))]
        public async Task StatusResult_SetsItsStatus(CMSActionResult result, int expectedStatus)
        {
            var context = await Serve(result);

            Assert.AreEqual(expectedStatus, context.Response.StatusCode);
            Assert.AreEqual("", Body(context));
        }


        [Test]
        public async Task NotModified_SendsEntityTagAndContentTypeWithoutBody()
        {
            var context = await Serve(new CMSNotModifiedResult { EntityTag = "\"v1\"", ContentType = "text/css" });

            Assert.AreEqual(304, context.Response.StatusCode);
            Assert.AreEqual("\"v1\"", context.Response.Headers.ETag.ToString());
            Assert.AreEqual("text/css", context.Response.ContentType);
            Assert.AreEqual("", Body(context));
        }


        private static CMSFileContentResult NewFileContentResult() => new CMSFileContentResult
        {
            FileContents = Encoding.UTF8.GetBytes("file body"),
            ContentType = "text/plain",
            EntityTag = "\"f1\"",
            ContentDisposition = new ContentDisposition { FileName = "a.txt" }
        };


        [Test]
        public async Task FileContent_SendsBytesWithEntityTagAndDisposition()
        {
            var context = await Serve(NewFileContentResult());

            Assert.AreEqual(200, context.Response.StatusCode);
            Assert.AreEqual("file body", Body(context));
            Assert.AreEqual("text/plain", context.Response.ContentType);
            Assert.AreEqual("\"f1\"", context.Response.Headers.ETag.ToString());
            Assert.AreEqual("attachment; filename=a.txt", context.Response.Headers.ContentDisposition.ToString());
        }


        [Test]
        public async Task FileContent_MatchingIfNoneMatch_Gives304()
        {
            var context = await Serve(NewFileContentResult(), request => request.Headers.IfNoneMatch = "\"f1\"");

            Assert.AreEqual(304, context.Response.StatusCode);
            Assert.AreEqual("", Body(context));
        }


        [Test]
        public async Task PhysicalFile_SendsTheStoredFileWithRanges()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "0123456789");
                var result = new CMSPhysicalFileResult { FileName = path, ContentType = "text/plain", EnableRangeProcessing = true, ContentDisposition = new ContentDisposition { Inline = true } };

                var whole = await Serve(result);
                var range = await Serve(result, request => request.Headers.Range = "bytes=2-4");

                Assert.AreEqual(200, whole.Response.StatusCode);
                Assert.AreEqual("0123456789", Body(whole));
                Assert.AreEqual("inline", whole.Response.Headers.ContentDisposition.ToString());
                Assert.AreEqual(206, range.Response.StatusCode);
                Assert.AreEqual("234", Body(range));
            }
            finally
            {
                File.Delete(path);
            }
        }


        [Test]
        public async Task DirectAction_RunsTheAction()
        {
            bool ran = false;

            var context = await Serve(new CMSDirectActionResult { Action = () => ran = true });

            Assert.IsTrue(ran);
            Assert.AreEqual(200, context.Response.StatusCode);
        }


        [Test]
        public void ServiceTypeThatIsNoActionResultService_IsRejected()
        {
            var app = new ApplicationBuilder(new ServiceCollection().BuildServiceProvider());
            app.UseActionResultMiddleware(typeof(string));

            Assert.Throws<ArgumentException>(() => app.Build());
        }
    }
}
