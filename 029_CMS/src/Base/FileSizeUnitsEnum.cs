namespace CMS.Base
{
    /// <summary>
    /// Describes file size units.
    /// </summary>
    public enum FileSizeUnitsEnum
    {
        /// <summary>
        /// Bytes
        /// </summary>
        B = 0,

        /// <summary>
        /// Kilobytes
        /// </summary>
        kB = 1,

        /// <summary>
        /// Megabytes
        /// </summary>
        MB = 2,

        /// <summary>
        /// Gigabyte
        /// </summary>
        GB = 3,

        /// <summary>
        /// Automatically computed units
        /// </summary>
        Automatic = 4
    }
}
