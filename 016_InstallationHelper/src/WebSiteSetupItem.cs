namespace InstallationHelper
{
    /// <summary>
    /// A web site to create from a web template.
    /// </summary>
    public class WebSiteSetupItem
    {
        public string DisplayName { get; set; }


        /// <summary>
        /// Code name of the web template.
        /// </summary>
        public string WebTemplateName { get; set; }


        /// <summary>
        /// Folder of the site's project in the target directory.
        /// </summary>
        public string ProjectDirectoryName { get; set; }


        public string Domain { get; set; }


        /// <summary>
        /// If true, the site is started after the installation.
        /// </summary>
        public bool RunSite { get; set; }
    }
}
