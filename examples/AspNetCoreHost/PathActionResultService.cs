using System;
using System.IO;
using System.Net.Mime;

using CMS.Base.Internal;
using CMS.Base.Routing;
using CMS.Core;
using CMS.Helpers;

namespace AspNetCoreHost
{
    /// <summary>
    /// Maps the path of the current request to a CMS action result. It reads the request and writes cookies and
    /// session values through the CMS wrappers of the current context.
    /// </summary>
    internal class PathActionResultService : IActionResultService
    {
        private const string FILES_PREFIX = "/files/";


        public CMSActionResult GetActionResult()
        {
            var context = Service.Resolve<IHttpContextRetriever>().GetContext();
            string path = context.Request.Url.AbsolutePath;

            switch (path)
            {
                case "/":
                case "/hello":
                    string name = context.Request.QueryString["name"];
                    return new CMSContentResult
                    {
                        Content = "Hello " + (String.IsNullOrEmpty(name) ? "world" : name) + "\n",
                        ContentType = "text/plain; charset=utf-8",
                        Cacheability = HttpCacheability.Private,
                        CacheRevalidation = HttpCacheRevalidation.AllCaches
                    };

                case "/old-hello":
                    return new CMSRedirectResult { Url = "/hello", Permanent = true };

                case "/form":
                    return new CMSRedirectResult { Url = "/hello?name=form", SeeOther = true };

                case "/admin":
                    return new CMSForbiddenResult();

                case "/visits":
                    return GetVisitsResult(context);
            }

            if (path.StartsWith(FILES_PREFIX, StringComparison.Ordinal))
            {
                return GetFileResult(context, path.Substring(FILES_PREFIX.Length));
            }

            return new CMSNotFoundResult();
        }


        /// <summary>
        /// Counts the visits of the client in a cookie and in its session.
        /// </summary>
        private static CMSActionResult GetVisitsResult(IHttpContext context)
        {
            int cookieVisits = ValidationHelper.GetInteger(context.Request.Cookies["visits"]?.Value, 0) + 1;
            int sessionVisits = ValidationHelper.GetInteger(context.Session["visits"], 0) + 1;

            var cookie = context.Response.Cookies.GetNewCookie("visits");
            cookie.Value = cookieVisits.ToString();
            cookie.HttpOnly = true;
            cookie.Path = "/";
            context.Response.Cookies.Append(cookie);
            context.Session["visits"] = sessionVisits;

            return new CMSContentResult
            {
                Content = "Cookie visits: " + cookieVisits + "\nSession visits: " + sessionVisits + "\n",
                ContentType = "text/plain; charset=utf-8",
                NoStore = true
            };
        }


        /// <summary>
        /// Sends the static file with its entity tag, or 304 when the client has the same version.
        /// </summary>
        private static CMSActionResult GetFileResult(IHttpContext context, string relativePath)
        {
            if (!Service.Resolve<ISiteStaticFileService>().FileExists("/files/" + relativePath))
            {
                return new CMSNotFoundResult();
            }

            string filePath = Path.Combine(Service.Resolve<IWebPathMapper>().GetStaticFilesRootPath(), "files", relativePath);
            var file = new FileInfo(filePath);
            string entityTag = "\"" + file.LastWriteTimeUtc.Ticks.ToString("x") + "-" + file.Length.ToString("x") + "\"";
            const string contentType = "text/plain";

            if (context.Request.Headers["If-None-Match"] == entityTag)
            {
                return new CMSNotModifiedResult { EntityTag = entityTag, ContentType = contentType, ForceCaching = true };
            }

            return new CMSPhysicalFileResult
            {
                FileName = filePath,
                ContentType = contentType,
                EntityTag = entityTag,
                LastModified = file.LastWriteTimeUtc,
                ContentDisposition = new ContentDisposition { Inline = true, FileName = file.Name },
                ForceCaching = true
            };
        }
    }
}
