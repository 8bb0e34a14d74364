namespace CMS.Synchronization
{
    /// <summary>
    /// Task to synchronize.
    /// </summary>
    public interface ISynchronizationTask
    {
        /// <summary>
        /// Task ID.
        /// </summary>
        int TaskID { get; }


        /// <summary>
        /// Task title.
        /// </summary>
        string TaskTitle { get; }
    }
}
