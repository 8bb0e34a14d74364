namespace WebInstaller
{
    /// <summary>
    /// Texts of the installer, from the strings resources.
    /// </summary>
    public static class ResHelper
    {
        /// <summary>
        /// The code asks for keys in mixed case, the resources hold them in lower case.
        /// </summary>
        static ResHelper()
        {
            strings.ResourceManager.IgnoreCase = true;
        }


        /// <summary>
        /// Returns the text of the key (keys are case-insensitive); an unknown key is returned as it is.
        /// </summary>
        /// <param name="key">Resource key</param>
        public static string GetString(string key)
        {
            return strings.ResourceManager.GetString(key, strings.Culture) ?? key;
        }
    }
}
