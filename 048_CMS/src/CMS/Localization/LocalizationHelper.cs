using CMS.Helpers;

namespace CMS.Localization
{
    /// <summary>
    /// Localized strings.
    /// </summary>
    public static class LocalizationHelper
    {
        /// <summary>
        /// Returns the localized string of the key.
        /// </summary>
        /// <param name="stringName">Key of the string</param>
        /// <param name="useDefaultCulture">If true, the default culture is used</param>
        public static string GetString(string stringName, bool useDefaultCulture)
        {
            return ResHelper.GetString(stringName, null, useDefaultCulture);
        }
    }
}
