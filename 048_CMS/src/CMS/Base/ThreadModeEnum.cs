namespace CMS.Base
{
    /// <summary>
    /// Mode in which a <see cref="CMSThread"/> runs.
    /// </summary>
    public enum ThreadModeEnum
    {
        /// <summary>
        /// Runs on the calling thread.
        /// </summary>
        Sync = 0,

        /// <summary>
        /// Runs on a new thread.
        /// </summary>
        Async = 1
    }
}
