namespace InstallationHelper
{
    /// <summary>
    /// Provides the folder of the installed program files.
    /// </summary>
    public interface IInstallationPathProvider
    {
        /// <summary>
        /// Returns the folder of the installed program files.
        /// </summary>
        string GetInstallationPath();
    }
}
