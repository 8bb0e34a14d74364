namespace UpgradeHelper
{
    /// <summary>
    /// Processor architecture of the build tools
    /// </summary>
    public enum ArchitectureEnum
    {
        /// <summary>
        /// 32-bit
        /// </summary>
        x86
    }
}
