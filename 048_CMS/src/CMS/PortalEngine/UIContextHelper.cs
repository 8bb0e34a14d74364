namespace CMS.PortalEngine
{
    /// <summary>
    /// Addresses of the administration applications.
    /// </summary>
    public static class UIContextHelper
    {
        /// <summary>
        /// Returns the relative URL of the application of the module.
        /// </summary>
        /// <param name="resourceName">Code name of the module</param>
        /// <param name="applicationName">Code name of the application</param>
        public static string GetApplicationUrl(string resourceName, string applicationName)
        {
            return "~/Admin/" + resourceName + "/" + applicationName;
        }
    }
}
