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
