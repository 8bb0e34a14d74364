namespace InstallationHelper
{
    /// <summary>
    /// Type of the web project.
    /// </summary>
    public enum ProjectTypeEnum
    {
        /// <summary>
        /// Web application project.
        /// </summary>
        WebApplication = 0,

        /// <summary>
        /// Web site project.
        /// </summary>
        WebSite = 1,

        /// <summary>
        /// Windows Azure project.
        /// </summary>
        WindowsAzure = 2
    }
}
