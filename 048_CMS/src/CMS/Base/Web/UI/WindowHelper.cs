using System.Web;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Hands values over to the dialog windows a page opens, in the user's session.
    /// </summary>
    public static class WindowHelper
    {
        /// <summary>
        /// Stores the value for the window under the identifier.
        /// </summary>
        /// <param name="identifier">Identifier the window gets in its URL</param>
        /// <param name="value">Value</param>
        /// <param name="removeAfterGet">If true, the value is removed once the window reads it</param>
        public static void Add(string identifier, object value, bool removeAfterGet)
        {
            HttpContext.Current.Session["CMSWindow_" + identifier] = value;
            HttpContext.Current.Session["CMSWindowRemove_" + identifier] = removeAfterGet;
        }
    }
}
