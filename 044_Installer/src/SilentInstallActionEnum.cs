namespace Installer
{
    /// <summary>
    /// Action of a silent (command-line) run.
    /// </summary>
    public enum SilentInstallActionEnum
    {
        /// <summary>
        /// Install from an XML profile.
        /// </summary>
        Install,


        /// <summary>
        /// Uninstall the program files.
        /// </summary>
        Uninstall
    }
}
