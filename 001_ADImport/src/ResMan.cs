using System;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;

using CMS.SettingsProvider;
using CMS.GlobalHelper;
using CMS.Helpers;

namespace ADImport
{
    /// <summary>
    /// Class representing a resource manager.
    /// </summary>
    public class ResMan
    {
        #region variables
        static ResourceManager resourceManager = null;
        static CultureInfo culture = null;
        static string mCultureCode = null;

        /// <summary>
        /// Line break used for messages.
        /// </summary>
        public static string LINE_BREAK = "\r\n";
        #endregion

        #region properties
        /// <summary>
        /// Gets the culture code.
        /// </summary>
        private static string CultureCode
        {
            get
            {
                if (String.IsNullOrEmpty(mCultureCode))
                {
                    // Falls back to "en-us" when the UICulture setting is absent; an empty result
                    // is looked up again on the next call.
                    mCultureCode = ValidationHelper.GetString(SettingsHelper.AppSettings["UICulture"], "en-us");
                }

                return mCultureCode;
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Returns string resource for the given resource name.
        /// </summary>
        /// <param name="stringName">Resource key</param>
        /// <returns>Localized string</returns>
        public static string GetString(string stringName)
        {
            // Loaded lazily on first call; the culture is fixed then, so a later settings change
            // has no effect until restart. Initialization is not synchronized between threads.
            if (resourceManager == null)
            {
                Assembly assembly = Assembly.Load("ADImport");
                resourceManager = new ResourceManager("ADImport.Localization", assembly);
                culture = new CultureInfo(CultureCode);
            }

            // ResourceManager falls back through parent cultures to the neutral resources before
            // returning null, so the key is returned only when no level has the text.
            string result = resourceManager.GetString(stringName, culture);
            if (String.IsNullOrEmpty(result))
            {
                result = stringName;
            }

            return result;
        }


        /// <summary>
        /// Returns string resource for the given resource name.
        /// </summary>
        /// <param name="stringName">Resource key</param>
        /// <param name="args">Message arguments</param>
        /// <returns>Localized string</returns>
        public static string GetString(string stringName, params object[] args)
        {
            // A text containing literal braces, or a missing key, is formatted as is; fewer
            // arguments than placeholders throws FormatException.
            return String.Format(GetString(stringName), args);
        }
        #endregion
    }
}
