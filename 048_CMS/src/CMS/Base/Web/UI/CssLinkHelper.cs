using System.Web;

using CMS.Helpers;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Links of style sheets.
    /// </summary>
    public static class CssLinkHelper
    {
        /// <summary>
        /// Returns the URL of the style sheet file, with "~/" resolved.
        /// </summary>
        /// <param name="path">Path of the file</param>
        public static string GetPhysicalCssUrl(string path)
        {
            return URLHelper.ResolveUrl(path, true, false);
        }


        /// <summary>
        /// Returns the link tag of the style sheet.
        /// </summary>
        /// <param name="url">URL of the style sheet</param>
        public static string GetCssFileLink(string url)
        {
            return "<link href=\"" + HttpUtility.HtmlAttributeEncode(url) + "\" type=\"text/css\" rel=\"stylesheet\" />";
        }
    }
}
