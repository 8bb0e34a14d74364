using WinAppFoundation;

namespace InstallationHelper.Helpers
{
    /// <summary>
    /// Helper methods for the Windows applications of the installer.
    /// </summary>
    public static class WinAppHelper
    {
        /// <summary>
        /// Returns the application's name for its window titles: the title followed by the main version.
        /// </summary>
        /// <param name="title">Title of the application</param>
        /// <param name="version">Version of the application</param>
        public static string GetWinAppName(string title, DLLVersion version)
        {
            return (version != null) && version.VersionInitialized ? title + " " + version.Major + "." + version.Minor : title;
        }
    }
}
