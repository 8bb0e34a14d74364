/*
 * Declares an application pool mode enum whose ASPNET_ members alias the plain ones, and a .NET
 * version enum of distinct powers of two.
 */
namespace InstallationHelper
{
    #region "Enums"

    public enum InstallerAppPoolEnum
    {
        Integrated = 0,
        Classic = 1,
        ASPNET_Integrated = Integrated,
        ASPNET_Classic = Classic
    }

    public enum NETVersionEnum
    {
        None = 0,
        Net20 = 2,
        Net35 = 4,
        Net40 = 8,
        Net45 = 16,
        Net46 = 32
    }

    #endregion
}
