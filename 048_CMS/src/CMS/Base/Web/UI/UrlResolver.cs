using CMS.Helpers;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Resolves URLs of the application.
    /// </summary>
    public static class UrlResolver
    {
        /// <summary>
        /// Resolves the URL.
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="resolveTilde">If true, the leading "~/" is replaced by the application path</param>
        /// <param name="absolute">If true, a relative URL gets the scheme and host of the current request</param>
        public static string ResolveUrl(string url, bool resolveTilde, bool absolute)
        {
            return URLHelper.ResolveUrl(url, resolveTilde, absolute);
        }
    }
}
