namespace Installer
{
    /// <summary>
    /// Reads and edits the web.config file at the given path.
    /// </summary>
    public class WebConfigManager : WinInstallerHelper.WebConfigManager
    {
        /// <summary>
        /// Loads the web.config file.
        /// </summary>
        /// <param name="webConfigPath">Path to web.config</param>
        public WebConfigManager(string webConfigPath)
        {
            LoadConfig(webConfigPath);
        }
    }
}
