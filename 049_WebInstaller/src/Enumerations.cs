/*
 * Declares enumerations of integer constants for the WebInstaller namespace; in each one, zero is
 * a named member, so a default value is always a defined member.
 */
namespace WebInstaller
{
    public enum TargetLocationEnum
    {
        LocalIIS = 0,        
        VisualStudio = 1,
        Remote = 2,
        CustomInstall = 3,
        FullInstall = 4,
        ModifyInstallation = 5
    }

    public enum VersionEnum
    {
        VS2008 = 0,
        VS2010 = 1,
        /// <summary>
        /// No member has the value 2, so casting 2 to VersionEnum gives an unnamed value.
        /// </summary>
        VS2010Azure = 3
    }

    public enum ProjectTypeEnum
    {
        WebSite = 0,
        WebApplication = 1,
        WindowsAzure = 2
    }

    public enum RegistrationStatus
    {
        NotRegistered = 0,
        Enabled,
        Disabled
    }

    public enum ErrorStatus
    {
        /// <summary>
        /// Implicitly 0, so an unassigned ErrorStatus reads as Success.
        /// </summary>
        Success,
        Error,
        CriticalError
    }
    
    public enum IISVersionEnum
    {
        IIS6 = 0,
        IIS7
    }
}
