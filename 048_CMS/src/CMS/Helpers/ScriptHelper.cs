using System;
using System.Web;
using System.Web.UI;

namespace CMS.Helpers
{
    /// <summary>
    /// Registers client scripts.
    /// </summary>
    public static class ScriptHelper
    {
        /// <summary>
        /// Registers the script that runs when the page loads, also within an asynchronous postback.
        /// </summary>
        /// <param name="page">Page</param>
        /// <param name="type">Type registering the script</param>
        /// <param name="key">Script key</param>
        /// <param name="script">Script</param>
        /// <param name="addScriptTags">If true, the script is wrapped in script tags</param>
        public static void RegisterStartupScript(Page page, Type type, string key, string script, bool addScriptTags)
        {
            ScriptManager.RegisterStartupScript(page, type, key, script, addScriptTags);
        }


        /// <summary>
        /// Registers the script block, also within an asynchronous postback.
        /// </summary>
        /// <param name="page">Page</param>
        /// <param name="type">Type registering the script</param>
        /// <param name="key">Script key</param>
        /// <param name="script">Script</param>
        /// <param name="addScriptTags">If true, the script is wrapped in script tags</param>
        public static void RegisterClientScriptBlock(Page page, Type type, string key, string script, bool addScriptTags)
        {
            ScriptManager.RegisterClientScriptBlock(page, type, key, script, addScriptTags);
        }


        /// <summary>
        /// Returns the text as a quoted JavaScript string.
        /// </summary>
        /// <param name="text">Text</param>
        public static string GetString(string text)
        {
            return HttpUtility.JavaScriptStringEncode(text, true);
        }
    }
}
