using System;
using System.Web.UI;
using System.Linq;
using System.Collections.Generic;

using CMS.Base;
using CMS.Core;
using CMS.IO;

namespace CMS.Helpers
{
    /// <summary>
    /// CSS styling methods.
    /// </summary>
    public static class CSSHelper
    {
        #region "Variables"

        /// <summary>
        /// The prefixes keep per-link and per-block keys apart from each other and from the fixed
        /// "LinkCSS" and "LinkCSSBlock" helper keys.
        /// </summary>
        private const string cssLinkPrefix = "LinkCSS_";
        private const string cssBlockPrefix = "CSSBlock_";

        /// <summary>
        /// Standard class for original cross designs (css data not in divs). It does not have influence on style
        /// </summary>
        public const string NO_DIVS = "_nodivs";

        /// <summary>
        /// Standard class for divs-able css designs (it have influence on style)
        /// </summary>
        public const string DIVS = "_divs";

        /// <summary>
        /// Null means the setting has not been read yet.
        /// </summary>
        private static bool? mUseComponentNames;

        #endregion


        #region "Properties"

        /// <summary>
        /// Indicates if the CSS component names should be used for the output CSS selectors
        /// </summary>
        public static bool UseComponentNames
        {
            // Read from app settings once and cached in a static field, so the value holds for the
            // whole application domain until the setter overrides it.
            get
            {
                if (!mUseComponentNames.HasValue)
                {
                    mUseComponentNames = ValidationHelper.GetBoolean(SettingsHelper.AppSettings["CMSUseCSSComponentNames"], false);
                }
                return mUseComponentNames.Value;
            }
            set
            {
                mUseComponentNames = value;
            }
        }


        /// <summary>
        /// Indicates if the styling "Custom CSS" will resolve macros (betweem {$ and $}).
        /// 
        /// Usage of (site, global) settings can be risky, enable this option only in environments with no context user.
        /// </summary>
        public static bool ResolveMacrosInCSS
        {
            get
            {
                // Read from settings on every access, unlike UseComponentNames.
                return CoreServices.Settings["CMSResolveMacrosInCSS"].ToBoolean(false);
            }
        }


        /// <summary>
        /// Gets value indicating whether stylesheet minification is enabled / disabled
        /// </summary>
        public static bool StylesheetMinificationEnabled
        {
            get
            {
                return CoreServices.Settings["CMSStylesheetMinificationEnabled"].ToBoolean(false);
            }
        }


        /// <summary>
        /// Gets or sets value indicating whether current request stylesheets should be minified
        /// </summary>
        public static bool MinifyCurrentRequest
        {
            get
            {
                // Stored in the request context, so setting it affects only the current request.
                return WebLanguagesContext.MinifyCurrentRequest;
            }
            set
            {
                WebLanguagesContext.MinifyCurrentRequest = value;
            }
        }

        #endregion


        #region "CSS stylesheet external file links"

        /// <summary>
        /// Ensures that the CSS code does not begin with @charset declaration
        /// </summary>
        /// <param name="css">CSS code to parse</param>
        public static string TrimCharset(string css)
        {
            // Only the first line is dropped. If there is no newline, the whole text is taken to
            // be the declaration and an empty string is returned.
            if (css.StartsWithCSafe("@charset", true))
            {
                int start = css.IndexOfCSafe('\n');
                if (start < 0)
                {
                    return "";
                }
                css = css.Substring(start + 1).Trim();
            }

            return css;
        }


        /// <summary>
        /// Gets style code with the <see cref="style"/> element
        /// </summary>
        /// <param name="style">CSS code</param>
        public static string GetStyle(string style)
        {
            return String.Format("<style type=\"text/css\">\r\n                {0}\r\n              </style>", style);
        }


        /// <summary>
        /// Gets class attribute <see cref="class"/>
        /// </summary>
        /// <param name="cssClass">CSS class name</param>
        public static string GetCssClassAttribute(string cssClass)
        {
            // The leading space lets the result follow the tag name directly. Empty input gives an
            // empty string, so nothing is written.
            if (!String.IsNullOrEmpty(cssClass))
            {
                return " class=\"" + cssClass + "\"";
            }

            return String.Empty;
        }


        /// <summary>
        /// Gets maximum height and width style expressions if available
        /// </summary>
        /// <param name="width">Maximal width</param>
        /// <param name="height">Maximal height</param>
        /// <param name="maxSideSize">Maximal square side size (width and height)</param>
        public static string GetMaxWidthHeightExpression(int width, int height, int maxSideSize)
        {
            // A positive side size overrides both values: (100, 50, 80) gives "max-width: 80px;
            // max-height: 80px;".
            if (maxSideSize > 0)
            {
                width = maxSideSize;
                height = maxSideSize;
            }

            string style = GetMaxWidthExpression(width) + " " + GetMaxHeightExpression(height);
            // A non-positive side yields null, which concatenates as empty. Trim removes the
            // leftover space: (0, 50, 0) gives "max-height: 50px;", and (0, 0, 0) gives an empty
            // string, not null.
            return style.Trim();
        }

        
        /// <summary>
        /// Gets max width style expression to be used in <see cref="style"/>
        /// </summary>
        /// <param name="width">Maximal width</param>
        public static string GetMaxWidthExpression(int width)
        {
            if (width <= 0)
            {
                return null;
            }

            // IE6 has no max-width or max-height, so a CSS expression computes the clamped size
            // instead.
            if (BrowserHelper.IsIE6())
            {
                return "width: expression(Math.min(parseInt(this.offsetWidth), " + width + " ) + 'px');";
            }

            return "max-width: " + width + "px;";
        }


        /// <summary>
        /// Gets max height style expression to be used in <see cref="style"/>
        /// </summary>
        /// <param name="height">Maximal height</param>
        public static string GetMaxHeightExpression(int height)
        {
            if (height <= 0)
            {
                return null;
            }

            if (BrowserHelper.IsIE6())
            {
                return "height: expression(Math.min(parseInt(this.offsetHeight), " + height + " ) + 'px');";
            }

            return "max-height: " + height + "px;";
        }


        /// <summary>
        /// Registers client script code for inline CSS styles block (style element in HTML head)
        /// </summary>
        /// <param name="page">Current page</param>
        /// <param name="key">Unique identification key</param>
        /// <param name="style">CSS code to register</param>
        public static void RegisterCSSBlock(Page page, string key, string style)
        {
            if (string.IsNullOrEmpty(style))
            {
                return;
            }

            // The first style registered under a key wins. A later call with the same key but
            // different CSS is ignored.
            if (WebLanguagesContext.CurrentCSSBlocks.ContainsKey(key))
            {
                return;
            }

            // A partial update does not re-render the head, so the style is injected by client
            // script. The AddCSSBlock function is registered under one fixed key, so it is emitted
            // once however many blocks are added.
            if (RequestHelper.IsAsyncPostback())
            {
                // Add action to add the block
                ScriptHelper.RegisterStartupScript(page, page.GetType(), "LinkCSSBlock", "function AddCSSBlock(block){try{var s=document.createElement('style'),r=document.createTextNode(block);s.setAttribute('type','text/css');if(s.styleSheet){s.styleSheet.cssText=r.nodeValue;}else{s.appendChild(r);}document.getElementsByTagName('head')[0].appendChild(s);}catch(e){}}", true);
                // Add startup script to register actual block
                string script = string.Format("AddCSSBlock({0});", ScriptHelper.GetString(style));
                ScriptHelper.RegisterStartupScript(page, page.GetType(), cssBlockPrefix + key, script, true);
            }
            else
            {
                HTMLHelper.AddToHeader(page, CSSHelper.GetStyle(style));
            }

            // Dictionary Add throws on a duplicate key, so the ContainsKey check above must stay
            // before it.
            WebLanguagesContext.CurrentCSSBlocks.Add(key, null);
        }


        /// <summary>
        /// Registers external CSS file on current page. FileName parameter has to correspond to the theme CSS file.
        /// </summary>
        /// <param name="page">Page object reference</param>
        /// <param name="theme">Theme by which to take the stylesheet</param>
        /// <param name="fileName">File name</param>
        public static bool RegisterCSSLink(Page page, string theme, string fileName)
        {
            string url = GetThemeCSSUrl(theme, fileName);
            if (String.IsNullOrEmpty(url))
            {
                return false;
            }

            // GetThemeCSSUrl returns only URLs of existing files, so the file check inside
            // GetPhysicalCSSUrl passes and minification can apply.
            url = GetPhysicalCSSUrl(url);

            return RegisterCSSLinksInternal(page, url);
        }


        /// <summary>
        /// Registers external CSS file on current page. Url is used to register stylesheet to the page output.
        /// </summary>
        /// <param name="page">Page object reference</param>
        /// <param name="url">Stylesheet URL to be registered</param>
        public static bool RegisterCSSLink(Page page, string url)
        {
            // A null page or empty URL returns false before any resolving.
            if ((page == null) || String.IsNullOrEmpty(url))
            {
                return false;
            }

            return RegisterCSSLinkInternal(page, GetPhysicalCSSUrl(url));
        }


        /// <summary>
        /// Registers external CSS file on current page. It supports register multiple stylesheets in one move.
        /// </summary>
        /// <param name="page">Page object reference</param>
        /// <param name="urls">Array of stylesheet URLs to be registered</param>
        private static bool RegisterCSSLinksInternal(Page page, params string[] urls)
        {
            bool registered = false;

            foreach (string url in urls)
            {
                // Once a URL has registered, the short-circuit skips the call for the rest, so the
                // result is true if the first successful URL is found.
                registered = registered || RegisterCSSLinkInternal(page, url);
            }

            return registered;
        }


        /// <summary>
        /// Registers external CSS file on current page. FileName parameter has to correspond to the theme CSS file.
        /// </summary>
        /// <param name="page">Page object reference</param>
        /// <param name="url">Link url</param>
        private static bool RegisterCSSLinkInternal(Page page, string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            // Resolving first makes "~/x.css" and its resolved form share one key.
            // IsCSSLinkRegistered and SetCSSLinkRegistered build the key the same way, so all
            // three must change together.
            url = URLHelper.ResolveUrl(url, true, false);

            string key = cssLinkPrefix + url;

            // If already registered, return
            if (WebLanguagesContext.CurrentCSSLinks[key] != null)
            {
                // Returns true when the link is already there, not only when it is newly added.
                // RegisterWidgetsMode uses this result to decide whether to fall back.
                return true;
            }

            if (RequestHelper.IsAsyncPostback())
            {
                // Add action to add the link
                ScriptHelper.RegisterClientScriptBlock(page, page.GetType(), "LinkCSS", @"
function AddCSSLink(url) {
    var links = document.getElementsByTagName('link');
    for (var i = 0; i < links.length; i++) {
        var l = links[i];
        if (l && l.attributes['href'] && (l.attributes['href'].value == url)) {
            return;
        }
    }    
    var link = document.createElement('link');
    link.href = url; link.rel = 'stylesheet'; link.type = 'text/css';
    document.getElementsByTagName('head')[0].appendChild(link);
}", true);

                // Add startup script to register actual link
                string script = string.Format("AddCSSLink('{0}');", url);
                ScriptHelper.RegisterClientScriptBlock(page, page.GetType(), key, script, true);
            }
            else
            {
                string cssLink = GetCSSFileLink(url);
                HTMLHelper.AddToHeader(page, cssLink);
            }

            // Mark already registered
            WebLanguagesContext.CurrentCSSLinks[key] = true;

            return true;
        }


        /// <summary>
        /// Check if the CSS link is already registered.
        /// </summary>
        /// <param name="url">URL link to the CSS file</param>
        public static bool IsCSSLinkRegistered(string url)
        {
            string key = cssLinkPrefix + URLHelper.ResolveUrl(url, true, false);

            // Any non-null stored value counts as registered.
            return !(WebLanguagesContext.CurrentCSSLinks[key] == null);
        }


        /// <summary>
        /// Set CSS link as registered.
        /// </summary>
        /// <param name="url">URL link to the CSS file</param>
        public static void SetCSSLinkRegistered(string url)
        {
            string key = cssLinkPrefix + URLHelper.ResolveUrl(url, true, false);

            // Mark as registered
            WebLanguagesContext.CurrentCSSLinks[key] = true;
        }


        /// <summary>
        /// Returns URL for specific external styleshet
        /// </summary>
        /// <param name="url">Url of file</param>
        public static string GetCSSFileLink(string url)
        {
            return HTMLHelper.GetLink(url, "text/css", "stylesheet", null, null);
        }


        /// <summary>
        /// Gets the external stylesheet link with response media type specified by <see cref="media"/> parameter
        /// </summary>
        /// <param name="url">Link URL</param>
        /// <param name="media">The media is the target media type that the linked resource will be displayed on</param>
        public static string GetCSSFileLink(string url, string media)
        {
            return HTMLHelper.GetLink(url, "text/css", "stylesheet", media, null);
        }

        #endregion


        #region "CSS stylesheet file retrieval"
        /// <summary>
        /// Returns a URL for a stylesheet with a specified name.
        /// </summary>
        /// <param name="stylesheetName">Name of the stylesheet to embed</param>
        public static string GetStylesheetUrl(string stylesheetName)
        {
            return GetCSSUrl("?" + "stylesheetname" + "=" + stylesheetName);
        }


        /// <summary>
        /// Returns a URL for a stylesheet with the parameters submitted.
        /// </summary>
        /// <param name="parameters">Setting the CSS link for file or settings from general CSS builder</param>
        public static string GetCSSUrl(string parameters)
        {
            // An empty value or a bare "?" carries no parameters and gives null.
            if (string.IsNullOrEmpty(parameters) || (parameters == "?"))
            {
                return null;
            }

            // The minification setting alone selects the handler; the per-request flag is not
            // consulted here.
            string cssLinkBase = StylesheetMinificationEnabled ? "~/CMSPages/GetResource.ashx" : "~/CMSPages/GetCSS.aspx";
            return cssLinkBase + parameters;
        }


        /// <summary>
        /// Returns a URL for a physical stylesheet.
        /// </summary>
        /// <param name="theme">The name of a required theme</param>
        /// <param name="fileName">Name of the stylesheet to embed</param>
        public static string GetPhysicalCSSUrl(string theme, string fileName)
        {
            string url = CSSHelper.GetThemeCSSUrl(theme, fileName);
            return CSSHelper.GetPhysicalCSSUrl(url);
        }


        /// <summary>
        /// Returns a URL for a physical stylesheet with minify support.
        /// </summary>
        /// <param name="url">File Url</param>
        public static string GetPhysicalCSSUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            // Both the site setting and the per-request flag must be on. URLs already pointing at
            // a handler are left alone so they are not wrapped twice. Only files that exist on
            // disk are wrapped, and since minification is on here, GetCSSUrl always picks
            // GetResource.ashx.
            if (StylesheetMinificationEnabled && MinifyCurrentRequest && !url.Contains("GetResource.ashx") && !url.Contains("GetCSS.aspx") && FileHelper.FileExists(url))
            {
                return GetCSSUrl("?" + "stylesheetfile" + "=" + URLHelper.ResolveUrl(url, true, false));
            }

            return url;
        }


        /// <summary>
        /// Returns URL of the external styleshet from current theme or from the root CSS theme.
        /// </summary>
        /// <param name="theme">The name of a required theme</param>
        /// <param name="fileName">Name of the stylesheet to embed</param>
        public static string GetThemeCSSUrl(string theme, string fileName)
        {
            return GetThemeCSSUrl(theme, fileName, false);
        }


        /// <summary>
        /// Returns URL of the external styleshet using the provided theme.
        /// </summary>
        /// <param name="theme">The name of a required theme</param>
        /// <param name="fileName">Name of the stylesheet to embed</param>
        /// <param name="useOnlySpecifiedTheme">Indicates if specified theme should be used without using the fallback themes e.g. currently used theme, default theme.</param> 
        public static string GetThemeCSSUrl(string theme, string fileName, bool useOnlySpecifiedTheme)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            // Get from current theme first
            if (!string.IsNullOrEmpty(theme))
            {
                string url = string.Format("~/App_Themes/{0}/{1}", theme, fileName);
                if (FileHelper.FileExists(url))
                {
                    return url;
                }
            }
            // With this flag, an empty theme or a file missing from the given theme gives null.
            if (useOnlySpecifiedTheme)
            {
                return null;
            }
            // Then from other themes
            string themeUrl = string.Format("~/App_Themes/{0}/{1}", URLHelper.CustomTheme, fileName);
            if (FileHelper.FileExists(themeUrl))
            {
                return themeUrl;
            }
            string rootUrl = string.Format("~/App_Themes/Default/{0}", fileName);
            if (FileHelper.FileExists(rootUrl))
            {
                return rootUrl;
            }

            return null;
        }
        #endregion


        #region "Design mode"

        public static void RegisterDesignMode(Page page)
        {
            if (page != null)
            {
                RegisterCSSLink(page, page.Theme, "DesignMode.css");
            }
        }

        #endregion


        #region "Bootstrap"

        public static void RegisterBootstrap(Page page)
        {
            if (page != null)
            {
                RegisterCSSLink(page, page.Theme, "bootstrap.css");
                RegisterCSSLink(page, page.Theme, "bootstrap-additional.css");
            }
        }

        #endregion


        #region "Widgets mode"

        public static void RegisterWidgetsMode(Page page)
        {
            if (page != null)
            {
                // This fails only when neither the page theme, the custom theme nor Default has
                // the file, so "Design" is the only new location the fallback adds.
                if (!RegisterCSSLink(page, page.Theme, "Widgets.css"))
                {
                    // Fallback to default theme
                    RegisterCSSLink(page, "Design", "Widgets.css");
                }

                if (SystemContext.DevelopmentMode)
                {
                    // A missing machine-specific file just makes the call return false; nothing is
                    // thrown.
                    RegisterCSSLink(page, "Test/" + SystemContext.MachineName, "Widgets.css");
                }
            }
        }

        #endregion


        #region "Contents Class"

        /// <summary>
        /// Joins given classes.
        /// </summary>
        /// <param name="classes">The classes array</param>
        public static string JoinClasses(params string[] classes)
        {
            // Null and empty entries are dropped; whitespace-only entries are kept. A null array
            // throws from Where.
            return string.Join(" ", classes.Where(s => !String.IsNullOrEmpty(s)));
        }


        /// <summary>
        /// Append class to the string of current classes.
        /// </summary>
        /// <param name="origClass">String with original classes</param>
        /// <param name="newClass">Class to append</param>
        public static string EnsureClass(string origClass, string newClass)
        {
            // An empty original returns newClass as is, even when it is null.
            if (String.IsNullOrEmpty(origClass))
            {
                return newClass;
            }
            string[] classes = origClass.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // The match is exact and case-sensitive on space-separated tokens. The original
            // string, spacing included, is kept and the new class is only appended.
            if (!classes.Contains(newClass))
            {
                origClass += " " + newClass;
            }

            return origClass;
        }

        #endregion


        #region "Module stylesheets"

        /// <summary>
        /// Registers all .css files which are stored in the "CMSModules/{moduleName}/Content" subfolder of web app root folder.
        /// </summary>
        /// <param name="page">Current page</param>
        /// <param name="moduleName">Name of the module (e.g. Ecommerce, CMS.Ecommerce, Blog, CMS.Blog, Foo, etc.)</param>
        public static void RegisterModuleStylesheets(Page page, string moduleName)
        {
            // The module name is checked before the page, so a missing name throws even when the
            // page is null.
            if (String.IsNullOrEmpty(moduleName))
            {
                throw new ArgumentException("Module name is not specified.", "moduleName");
            }

            if (page == null)
            {
                return;
            }

            string relativeFolderPath;
            if (TryGetModuleStylesheetRelativeFolderPath(moduleName, out relativeFolderPath))
            {
                string physicalFolderPath = Path.Combine(SystemContext.WebApplicationPhysicalPath, relativeFolderPath);
                // Only files directly in the Content folder are taken.
                foreach (string physicalFilePath in Directory.GetFiles(physicalFolderPath, "*.css"))
                {
                    string fileName = Path.GetFileName(physicalFilePath);
                    string webAppRelativeUrl = String.Format("~/{0}/{1}", relativeFolderPath, fileName);
                    // Calls the internal method directly, so module stylesheets are never routed
                    // through the minifying handler.
                    RegisterCSSLinkInternal(page, webAppRelativeUrl);
                }
            }
        }


        /// <summary>
        /// Registers the .css file which is stored in the "CMSModules/{moduleName}/Content" subfolder of web app root folder.
        /// </summary>
        /// <param name="page">Current page</param>
        /// <param name="moduleName">Name of the module (e.g. Ecommerce, CMS.Ecommerce, Blog, CMS.Blog, Foo, etc.)</param>
        /// <param name="stylesheetFileName">Name of the stylesheet file (e.g. Style.css)</param>
        public static void RegisterModuleStylesheet(Page page, string moduleName, string stylesheetFileName)
        {
            if (String.IsNullOrEmpty(moduleName))
            {
                throw new ArgumentException("Module name is not specified.", "moduleName");
            }

            if (String.IsNullOrEmpty(stylesheetFileName))
            {
                throw new ArgumentException("Stylesheet file name is not specified.", "stylesheetFileName");
            }

            if (page == null)
            {
                return;
            }

            string relativeFolderPath;
            if (TryGetModuleStylesheetRelativeFolderPath(moduleName, out relativeFolderPath))
            {
                string webAppRelativeUrl = String.Format("~/{0}/{1}", relativeFolderPath, stylesheetFileName);
                // The file itself is not checked for existence; only the Content folder must
                // exist.
                RegisterCSSLinkInternal(page, webAppRelativeUrl);
            }
        }


        private static bool TryGetModuleStylesheetRelativeFolderPath(string moduleName, out string relativeFolderPath)
        {
            string physicalFolderPath;
            bool contentFolderExists = false;
            // On failure the out value is left at the last path tried, not null, so callers must
            // check the return value before using it.
            relativeFolderPath = null;

            foreach (string moduleFolderName in GetModuleFolderNames(moduleName))
            {
                relativeFolderPath = String.Format("CMSModules/{0}/Content", moduleFolderName);
                physicalFolderPath = Path.Combine(SystemContext.WebApplicationPhysicalPath, relativeFolderPath);

                if (Directory.Exists(physicalFolderPath))
                {
                    contentFolderExists = true;
                    break;
                }
            }

            return contentFolderExists;
        }


        private static IEnumerable<string> GetModuleFolderNames(string moduleName)
        {
            // "CMS.Blog" tries the "CMS.Blog" folder first, then "Blog". The first folder whose
            // Content subfolder exists wins. The prefix match ignores case.
            if (moduleName.StartsWith("CMS.", StringComparison.OrdinalIgnoreCase))
            {
                return new[] { moduleName, moduleName.Remove(0, "CMS.".Length) };
            }

            return new[] { moduleName };
        }

        #endregion
    }
}
