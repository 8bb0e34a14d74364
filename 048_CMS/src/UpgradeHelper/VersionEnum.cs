namespace UpgradeHelper
{
    /// <summary>
    /// Versions of the CMS libraries in the package (folder names under DLLs)
    /// </summary>
    public enum VersionEnum
    {
        /// <summary>
        /// .NET 4.5
        /// </summary>
        Net45,


        /// <summary>
        /// .NET 4.6
        /// </summary>
        Net46,


        /// <summary>
        /// Azure project on .NET 4.5
        /// </summary>
        Azure45
    }
}
