namespace WinAppFoundation
{
    /// <summary>
    /// A file downloaded by <see cref="DownloadHelper"/>.
    /// </summary>
    public class DownloadItem
    {
        /// <summary>
        /// URL the file is downloaded from.
        /// </summary>
        public string URLFrom { get; internal set; }


        /// <summary>
        /// Path the file is saved to.
        /// </summary>
        public string TargetFile { get; internal set; }


        /// <summary>
        /// Expected SHA-256 checksum (hex), or empty for no check.
        /// </summary>
        public string Checksum { get; internal set; }


        /// <summary>
        /// Expected size in bytes, or 0 for no check.
        /// </summary>
        public long FileSize { get; internal set; }


        /// <summary>
        /// State of the download.
        /// </summary>
        public DownloadStatusEnum Status { get; internal set; }


        /// <summary>
        /// Why the download failed, or null.
        /// </summary>
        public string ErrorMessage { get; internal set; }
    }
}
