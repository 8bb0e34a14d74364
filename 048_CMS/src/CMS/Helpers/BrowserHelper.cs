using System.Web;

namespace CMS.Helpers
{
    /// <summary>
    /// Browser of the current request.
    /// </summary>
    public static class BrowserHelper
    {
        /// <summary>
        /// Returns the user agent of the current request, null outside a request.
        /// </summary>
        public static string GetUserAgent()
        {
            return HttpContext.Current?.Request.UserAgent;
        }


        /// <summary>
        /// Returns true if the current request comes from Internet Explorer 6.
        /// </summary>
        public static bool IsIE6()
        {
            var browser = HttpContext.Current?.Request.Browser;

            return (browser != null) && (browser.Browser == "IE") && (browser.MajorVersion == 6);
        }
    }
}
