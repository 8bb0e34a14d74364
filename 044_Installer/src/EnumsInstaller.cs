using System;

namespace Installer
{
    /// <summary>
    /// Status of error
    /// </summary>
    public enum ErrorStatus
    {
        /// <summary>
        /// No error
        /// </summary>
        Success = 0,


        /// <summary>
        /// Minor error when installation can continue
        /// </summary>
        Error = 1,


        /// <summary>
        /// Critical error when installation must stop
        /// </summary>
        CriticalError = 2
    }


    /// <summary>
    /// Type of windows service installation action
    /// </summary>
    public enum WinServiceInstallTypeEnum
    {
        /// <summary>
        /// Stop service and uninstall
        /// </summary>
        Uninstall = 0,


        /// <summary>
        /// Install but don't run
        /// </summary>
        Install = 1,


        /// <summary>
        /// Install and run afterwards
        /// </summary>
        InstallAndRun = 2
    }
}
