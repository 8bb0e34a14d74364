namespace CMS.Helpers
{
    /// <summary>
    /// Localized strings.
    /// </summary>
    public static class ResHelper
    {
        /// <summary>
        /// Returns the API string. No localized API strings are stored, so the default text is returned.
        /// </summary>
        /// <param name="stringName">String name</param>
        /// <param name="defaultValue">Default text</param>
        public static string GetAPIString(string stringName, string defaultValue)
        {
            return defaultValue;
        }
    }
}
