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


        /// <summary>
        /// Key under which the MooTools library is registered on the page.
        /// </summary>
        public const string MOOTOOLS_KEY = "MooTools";


        /// <summary>
        /// Returns the script wrapped in script tags.
        /// </summary>
        /// <param name="script">Script</param>
        public static string GetScript(string script)
        {
            return "<script type=\"text/javascript\">\n//<![CDATA[\n" + script + "\n//]]>\n</script>";
        }


        /// <summary>
        /// Registers the script block of the control's page; the script carries its own script tags.
        /// </summary>
        /// <param name="control">Control</param>
        /// <param name="type">Type registering the script</param>
        /// <param name="key">Script key</param>
        /// <param name="script">Script</param>
        public static void RegisterClientScriptBlock(Control control, Type type, string key, string script)
        {
            ScriptManager.RegisterClientScriptBlock(control, type, key, script, false);
        }


        /// <summary>
        /// Registers the script block of the control's page.
        /// </summary>
        /// <param name="control">Control</param>
        /// <param name="type">Type registering the script</param>
        /// <param name="key">Script key</param>
        /// <param name="script">Script</param>
        /// <param name="addScriptTags">If true, the script is wrapped in script tags</param>
        public static void RegisterClientScriptBlock(Control control, Type type, string key, string script, bool addScriptTags)
        {
            ScriptManager.RegisterClientScriptBlock(control, type, key, script, addScriptTags);
        }


        /// <summary>
        /// Registers the startup script of the control's page; the script carries its own script tags.
        /// </summary>
        /// <param name="control">Control</param>
        /// <param name="type">Type registering the script</param>
        /// <param name="key">Script key</param>
        /// <param name="script">Script</param>
        public static void RegisterStartupScript(Control control, Type type, string key, string script)
        {
            ScriptManager.RegisterStartupScript(control, type, key, script, false);
        }


        /// <summary>
        /// Registers the client module (loaded by require) with its data, serialized to JSON.
        /// </summary>
        /// <param name="control">Control</param>
        /// <param name="moduleName">Module name, e.g. "CMS/HeaderShadow"</param>
        /// <param name="data">Data of the module</param>
        public static void RegisterModule(Control control, string moduleName, object data = null)
        {
            string json = (data == null) ? "null" : new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(data);
            string script = "cmsrequire(['" + moduleName + "'], function(module) { module(" + json + "); });";

            RegisterStartupScript(control, typeof(string), "Module_" + moduleName + "_" + control.ClientID, GetScript(script));
        }


        /// <summary>
        /// Returns true if the MooTools library is registered on the current page.
        /// </summary>
        public static bool IsMooToolsRegistered()
        {
            var page = HttpContext.Current?.CurrentHandler as Page;
            return (page != null) && page.ClientScript.IsClientScriptIncludeRegistered(typeof(string), MOOTOOLS_KEY);
        }


        /// <summary>
        /// Registers the lightbox script of the page, for the links of the group (all lightbox links if empty).
        /// </summary>
        /// <param name="page">Page</param>
        /// <param name="control">Control of the lightbox</param>
        /// <param name="group">Link group</param>
        public static void RegisterLightbox(Page page, Control control, string group)
        {
            ScriptManager.RegisterClientScriptInclude(control, typeof(string), "Lightbox", URLHelper.ResolveUrl("~/CMSScripts/lightbox.js", true, false));
            RegisterStartupScript(control, typeof(string), "LightboxGroup", GetScript("var lightboxGroup = " + GetString(group ?? "") + ";"));
        }


        /// <summary>
        /// Registers the script of the modal dialogs: modalDialog(url, name, width, height) opens the URL in a window.
        /// </summary>
        /// <param name="page">Page</param>
        public static void RegisterDialogScript(Page page)
        {
            RegisterClientScriptBlock(page, typeof(string), "DialogScript", GetScript("function modalDialog(url, name, width, height) { window.open(url, name, 'width=' + width + ',height=' + height); return false; }"), false);
        }


        /// <summary>
        /// Registers the Bootstrap tooltips of the elements the selector selects.
        /// </summary>
        /// <param name="page">Page</param>
        /// <param name="selector">CSS selector of the elements</param>
        public static void RegisterBootstrapTooltip(Page page, string selector)
        {
            RegisterStartupScript(page, typeof(string), "BootstrapTooltip_" + selector, "$cmsj(" + GetString(selector) + ").tooltip();", true);
        }


        /// <summary>
        /// Returns the tooltip text, encoded for a title attribute unless it is HTML.
        /// </summary>
        /// <param name="tooltip">Tooltip text</param>
        /// <param name="encode">If true, the text is HTML encoded</param>
        /// <param name="allowHtml">If true, the text may hold HTML</param>
        public static string FormatTooltipString(string tooltip, bool encode, bool allowHtml)
        {
            return (encode || !allowHtml) ? HttpUtility.HtmlEncode(tooltip) : tooltip;
        }
    }
}
