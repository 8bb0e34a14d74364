using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using CMS.Base;
using CMS.Helpers;

namespace CMS.Localization
{
    /// <summary>
    /// Provides the resource strings kept in memory, read from the resource files of the web application
    /// (CMSResources/&lt;culture code&gt;.resx, the files that <c>FileResourceEditor</c> edits).
    /// </summary>
    public static class ResourceStringInfoProvider
    {
        #region "Variables"

        /// <summary>
        /// Resource strings kept in memory, by code name: the texts of each string by culture code, null where the culture has none.
        /// </summary>
        internal static readonly StringSafeDictionary<object> mStrings = new StringSafeDictionary<object>();

        #endregion


        #region "Properties"

        /// <summary>
        /// Default UI culture, from the CMSDefaultUICulture application setting; en-US if it is not set.
        /// </summary>
        public static string DefaultUICulture
        {
            get
            {
                return SettingsHelper.AppSettings["CMSDefaultUICulture"] ?? "en-US";
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns the text of the resource string in the culture; null if none is stored.
        /// </summary>
        /// <param name="codeName">Resource string code name</param>
        /// <param name="cultureCode">Culture code; null for the current UI culture</param>
        /// <param name="useDefaultCulture">If true, the default UI culture is used where the culture has no text</param>
        public static string GetString(string codeName, string cultureCode, bool useDefaultCulture)
        {
            if (String.IsNullOrEmpty(codeName))
            {
                return null;
            }

            string text = GetCultureString(codeName, cultureCode ?? CultureInfo.CurrentUICulture.Name);
            if ((text == null) && useDefaultCulture)
            {
                text = GetCultureString(codeName, DefaultUICulture);
            }

            return text;
        }


        /// <summary>
        /// Removes the resource string from memory, so that it is loaded again when used.
        /// </summary>
        /// <param name="codeName">Resource string code name</param>
        public static void RemoveFromHashTable(string codeName)
        {
            lock (mStrings)
            {
                mStrings.Remove(codeName);
            }
        }


        /// <summary>
        /// Returns the text of the string in the culture, kept in memory once it is read from the culture's resource file.
        /// </summary>
        private static string GetCultureString(string codeName, string cultureCode)
        {
            lock (mStrings)
            {
                var texts = mStrings[codeName] as StringSafeDictionary<string>;
                if (texts == null)
                {
                    texts = new StringSafeDictionary<string>();
                    mStrings[codeName] = texts;
                }

                if (!texts.ContainsKey(cultureCode))
                {
                    texts[cultureCode] = LoadString(codeName, cultureCode);
                }

                return texts[cultureCode];
            }
        }


        /// <summary>
        /// Reads the text of the string from the culture's resource file; null if the file or the string is missing.
        /// </summary>
        private static string LoadString(string codeName, string cultureCode)
        {
            string path = Path.Combine(SystemContext.WebApplicationPhysicalPath, "CMSResources", cultureCode + ".resx");
            if (!File.Exists(path))
            {
                return null;
            }

            var data = XDocument.Load(path).Root.Elements("data").FirstOrDefault(element => String.Equals((string)element.Attribute("name"), codeName, StringComparison.OrdinalIgnoreCase));

            return (data == null) ? null : (string)data.Element("value");
        }

        #endregion
    }
}
