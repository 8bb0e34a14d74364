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


        /// <summary>
        /// Sets the name of the application.
        /// </summary>
        /// <param name="applicationName">Application name</param>
        public static void SetApplicationName(string applicationName)
        {
            mApplicationName = applicationName;
        }


        /// <summary>
        /// Sets the GUID of the application (setting CMSApplicationGuid), which the names of its Windows services hold.
        /// </summary>
        /// <param name="applicationGuid">Application GUID</param>
        public static void SetApplicatioGuid(System.Guid applicationGuid)
        {
            SettingsHelper.AppSettings["CMSApplicationGuid"] = applicationGuid.ToString();
        }

        #endregion
    }
}
