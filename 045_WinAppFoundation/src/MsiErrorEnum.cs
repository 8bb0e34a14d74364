namespace WinAppFoundation
{
    /// <summary>
    /// Result codes of an installation (the Windows Installer's exit codes).
    /// </summary>
    public enum MsiErrorEnum
    {
        /// <summary>
        /// Installed.
        /// </summary>
        Success = 0,

        /// <summary>
        /// The installation failed.
        /// </summary>
        Failure = 1603,

        /// <summary>
        /// Installed; a restart has been started.
        /// </summary>
        SuccessRebootInitiated = 1641,

        /// <summary>
        /// The package could not be opened or is not valid.
        /// </summary>
        InstallPackageInvalid = 1620,

        /// <summary>
        /// Installed; a restart is required.
        /// </summary>
        SuccessRebootRequired = 3010,
    }
}
