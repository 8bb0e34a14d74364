namespace CMS.IO
{
    /// <summary>
    /// File operations type.
    /// </summary>
    public enum IOOperationType
    {
        /// <summary>
        /// All.
        /// </summary>
        All = 0,

        /// <summary>
        /// General.
        /// </summary>
        General = 1,

        /// <summary>
        /// Azure blob.
        /// </summary>
        AzureBlob = 2,

        /// <summary>
        /// Amazon S3.
        /// </summary>
        AmazonS3 = 3,

        /// <summary>
        /// Zip.
        /// </summary>
        Zip = 4

        // Do not change!
    }
}
