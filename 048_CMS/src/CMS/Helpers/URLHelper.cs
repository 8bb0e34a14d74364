using System;
using System.Linq;
using System.Web;

using CMS.Core;

namespace CMS.Helpers
{
    /// <summary>
    /// URL methods.
    /// </summary>
    public static class URLHelper
    {
        /// <summary>
        /// Custom theme of the site, from the settings key CMSCustomTheme.
        /// </summary>
        public static string CustomTheme
        {
            get
            {
                return CoreServices.Settings["CMSCustomTheme"];
            }
        }


        /// <summary>
        /// Name of the query parameter with the alias path of the page.
        /// </summary>
        public const string AliasPathParameterName = "aliaspath";


        /// <summary>
        /// Name of the query parameter with the culture of the page.
        /// </summary>
        public const string LanguageParameterName = "lang";


        /// <summary>
        /// Returns the URL without its query string.
        /// </summary>
        /// <param name="url">URL</param>
        public static string RemoveQuery(string url)
        {
            int query = url.IndexOf('?');

            return (query < 0) ? url : url.Substring(0, query);
        }


        /// <summary>
        /// Returns the URL relative to the application root ("~/..."); other URLs are returned as they are.
        /// </summary>
        /// <param name="url">URL</param>
        public static string RemoveApplicationPath(string url)
        {
            string appPath = (HttpRuntime.AppDomainAppVirtualPath ?? "/").TrimEnd('/');
            if ((appPath != "") && url.StartsWith(appPath + "/", StringComparison.OrdinalIgnoreCase))
            {
                return "~" + url.Substring(appPath.Length);
            }

            return url.StartsWith("/", StringComparison.Ordinal) ? "~" + url : url;
        }


        /// <summary>
        /// Resolves the URL.
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="resolveTilde">If true, the leading "~/" is replaced by the application path</param>
        /// <param name="absolute">If true, a relative URL gets the scheme and host of the current request</param>
        public static string ResolveUrl(string url, bool resolveTilde, bool absolute)
        {
            if (resolveTilde && url.StartsWith("~/", StringComparison.Ordinal))
            {
                url = (HttpRuntime.AppDomainAppVirtualPath ?? "/").TrimEnd('/') + url.Substring(1);
            }

            var context = HttpContext.Current;
            if (absolute && (context != null) && url.StartsWith("/", StringComparison.Ordinal))
            {
                url = context.Request.Url.GetLeftPart(UriPartial.Authority) + url;
            }

            return url;
        }


        /// <summary>
        /// Redirects the response to the URL, "~/" resolved, and ends it.
        /// </summary>
        /// <param name="url">URL</param>
        public static void Redirect(string url)
        {
            HttpContext.Current.Response.Redirect(ResolveUrl(url, true, false), true);
        }


        /// <summary>
        /// Redirects the response to the current URL.
        /// </summary>
        public static void RefreshCurrentPage()
        {
            Redirect(RequestContext.RawURL);
        }


        /// <summary>
        /// Returns the decoded value of the query parameter of the URL, null if the URL has no such parameter.
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="name">Parameter name</param>
        public static string GetQueryValue(string url, string name)
        {
            int query = (url ?? "").IndexOf('?');

            return (query < 0) ? null : HttpUtility.ParseQueryString(url.Substring(query + 1))[name];
        }


        /// <summary>
        /// Returns the absolute URL: "~/" resolved, with the scheme and host of the current request.
        /// </summary>
        /// <param name="url">URL</param>
        public static string GetAbsoluteUrl(string url)
        {
            return ResolveUrl(url, true, true);
        }


        /// <summary>
        /// Returns the URL with the query parameter set to the value; the value is added as it is given.
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="name">Parameter name</param>
        /// <param name="value">Parameter value</param>
        public static string AddParameterToUrl(string url, string name, string value)
        {
            int hash = url.IndexOf('#');
            string anchor = (hash >= 0) ? url.Substring(hash) : "";
            url = (hash >= 0) ? url.Substring(0, hash) : url;

            int query = url.IndexOf('?');
            string path = (query >= 0) ? url.Substring(0, query) : url;
            var parameters = new System.Collections.Generic.List<string>();
            if (query >= 0)
            {
                foreach (string pair in url.Substring(query + 1).Split('&'))
                {
                    if ((pair != "") && !pair.Split('=')[0].Equals(name, StringComparison.OrdinalIgnoreCase))
                    {
                        parameters.Add(pair);
                    }
                }
            }
            parameters.Add(name + "=" + value);

            return path + "?" + string.Join("&", parameters) + anchor;
        }


        /// <summary>
        /// Returns the URL without the query parameter.
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="name">Parameter name</param>
        public static string RemoveParameterFromUrl(string url, string name)
        {
            int query = url.IndexOf('?');
            if (query < 0)
            {
                return url;
            }

            var parameters = url.Substring(query + 1).Split('&').Where(pair => (pair != "") && !pair.Split('=')[0].Equals(name, StringComparison.OrdinalIgnoreCase)).ToArray();

            return url.Substring(0, query) + ((parameters.Length > 0) ? "?" + string.Join("&", parameters) : "");
        }
    }
}
