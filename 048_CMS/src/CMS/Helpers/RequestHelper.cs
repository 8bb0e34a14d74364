using System.Web;
using System.Web.UI;

namespace CMS.Helpers
{
    /// <summary>
    /// Current request methods.
    /// </summary>
    public static class RequestHelper
    {
        /// <summary>
        /// Returns true if the current request is an asynchronous postback of the page.
        /// </summary>
        public static bool IsAsyncPostback()
        {
            var page = HttpContext.Current?.Handler as Page;
            var scriptManager = (page != null) ? ScriptManager.GetCurrent(page) : null;

            return (scriptManager != null) && scriptManager.IsInAsyncPostBack;
        }


        /// <summary>
        /// Ends the current request with the status 404 (not found).
        /// </summary>
        public static void Respond404()
        {
            var response = HttpContext.Current.Response;
            response.Clear();
            response.StatusCode = 404;
            response.End();
        }


        /// <summary>
        /// Returns true if the current request is a postback of its page.
        /// </summary>
        public static bool IsPostBack()
        {
            var page = HttpContext.Current?.Handler as Page;
            return (page != null) && page.IsPostBack;
        }
    }
}
