using System.Web;

namespace CMS.Helpers
{
    /// <summary>
    /// Cookies of the current request.
    /// </summary>
    public static class CookieHelper
    {
        /// <summary>
        /// Name of the cookie with the cookie level the visitor agreed to.
        /// </summary>
        public const string COOKIE_LEVEL = "CMSCookieLevel";


        /// <summary>
        /// Cookie level the visitor agreed to: the value of the cookie level cookie, else the app setting CMSDefaultCookieLevel, else 1000 (all cookies).
        /// </summary>
        public static int CurrentCookieLevel
        {
            get
            {
                var cookie = HttpContext.Current?.Request.Cookies[COOKIE_LEVEL];
                int defaultLevel = ValidationHelper.GetInteger(SettingsHelper.AppSettings["CMSDefaultCookieLevel"], 1000);

                return (cookie == null) ? defaultLevel : ValidationHelper.GetInteger(cookie.Value, defaultLevel);
            }
        }
    }
}
