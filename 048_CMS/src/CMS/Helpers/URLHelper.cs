using System;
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
    }
}
