using CMS.Helpers;

namespace CMS.Modules
{
    /// <summary>
    /// Provides the administration user interface elements.
    /// </summary>
    public static class UIElementInfoProvider
    {
        /// <summary>
        /// Returns the text that leads a user to the application of the module.
        /// </summary>
        /// <param name="resourceName">Code name of the module</param>
        /// <param name="applicationName">Code name of the application</param>
        public static string GetApplicationNavigationString(string resourceName, string applicationName)
        {
            return ResHelper.GetString(applicationName);
        }
    }
}
