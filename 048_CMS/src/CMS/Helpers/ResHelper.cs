using CMS.Localization;

namespace CMS.Helpers
{
    /// <summary>
    /// Localized strings.
    /// </summary>
    public static class ResHelper
    {
        /// <summary>
        /// Returns the API string of the current culture (or of the default culture); the default text where none is stored.
        /// </summary>
        /// <param name="stringName">String name</param>
        /// <param name="defaultValue">Default text</param>
        public static string GetAPIString(string stringName, string defaultValue)
        {
            return ResourceStringInfoProvider.GetString(stringName, null, true) ?? defaultValue;
        }


        /// <summary>
        /// Returns the localized string; the string name where none is stored.
        /// </summary>
        /// <param name="stringName">String name</param>
        /// <param name="culture">Culture code; null for the current culture</param>
        /// <param name="useDefaultCulture">If true, the default culture is used where the culture has no string</param>
        public static string GetString(string stringName, string culture, bool useDefaultCulture)
        {
            return ResourceStringInfoProvider.GetString(stringName, culture, useDefaultCulture) ?? stringName;
        }


        /// <summary>
        /// Returns the localized string; the default culture is used where the culture has none, and the string name where none is stored.
        /// </summary>
        /// <param name="stringName">String name</param>
        /// <param name="culture">Culture code; null for the current culture</param>
        public static string GetString(string stringName, string culture = null)
        {
            return GetString(stringName, culture, true);
        }


        /// <summary>
        /// Replaces each resource string macro {$stringName$} in the text with its localized string.
        /// </summary>
        /// <param name="text">Text to localize</param>
        /// <param name="culture">Culture code; null for the current culture</param>
        public static string LocalizeString(string text, string culture = null)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return System.Text.RegularExpressions.Regex.Replace(text, @"\{\$\s*(.+?)\s*\$\}", match => GetString(match.Groups[1].Value, culture));
        }


        /// <summary>
        /// Returns the localized string with its placeholders filled by the arguments.
        /// </summary>
        /// <param name="stringName">String name</param>
        /// <param name="args">Arguments</param>
        public static string GetStringFormat(string stringName, params object[] args)
        {
            return string.Format(GetString(stringName), args);
        }
    }
}
