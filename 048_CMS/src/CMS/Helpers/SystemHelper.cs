namespace CMS.Helpers
{
    /// <summary>
    /// System information of the application, read from its settings.
    /// </summary>
    public static class SystemHelper
    {
        #region "Variables"

        private static string mApplicationName;

        #endregion


        #region "Properties"

        /// <summary>
        /// Name of the application (setting CMSApplicationName).
        /// </summary>
        public static string ApplicationName
        {
            get
            {
                return mApplicationName ?? (mApplicationName = SettingsHelper.AppSettings["CMSApplicationName"]);
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Clears the cached system information, so that it is read again from the settings.
        /// </summary>
        public static void Clear()
        {
            mApplicationName = null;
        }

        #endregion
    }
}
