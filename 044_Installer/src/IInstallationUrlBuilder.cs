namespace Installer
{
    /// <summary>
    /// Provides the URLs of an installed web project.
    /// </summary>
    public interface IInstallationUrlBuilder
    {
        /// <summary>
        /// Returns the URL of the administration.
        /// </summary>
        string GetAdministrationUrl();


        /// <summary>
        /// Returns the URL of the live site.
        /// </summary>
        string GetSiteUrl();
    }
}
