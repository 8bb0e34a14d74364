namespace InstallationHelper
{
    #region "Enums"

    public enum InstallerAppPoolEnum
    {
        Integrated = 0,
        Classic = 1
    }

    /// <summary>
    /// The values are spaced as powers of two. They are saved in the project list XML as integers,
    /// so they must keep their numbers.
    /// </summary>
    public enum NETVersionEnum
    {
        None = 0,
        Net20 = 2,
        Net35 = 4,
        Net40 = 8
    }

    #endregion
}
