namespace InstallationHelper
{
    #region "Enums"

    public enum InstallerAppPoolEnum
    {
        Integrated = 0,
        Classic = 1
    }

    #endregion
}
