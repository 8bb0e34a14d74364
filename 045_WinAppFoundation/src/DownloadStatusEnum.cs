namespace WinAppFoundation
{
    /// <summary>
    /// State of a download.
    /// </summary>
    public enum DownloadStatusEnum
    {
        /// <summary>
        /// Waiting for another download to finish.
        /// </summary>
        Queued,

        /// <summary>
        /// Being downloaded.
        /// </summary>
        Downloading,

        /// <summary>
        /// Downloaded and checked.
        /// </summary>
        Succeeded,

        /// <summary>
        /// Failed, see the item's error message.
        /// </summary>
        Failed,

        /// <summary>
        /// Cancelled.
        /// </summary>
        Cancelled,
    }
}
