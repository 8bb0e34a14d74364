namespace CMS.Synchronization
{
    /// <summary>
    /// Client of the staging service of a target server.
    /// </summary>
    public interface ISyncClient
    {
        /// <summary>
        /// Target server.
        /// </summary>
        ServerInfo Server { get; set; }


        /// <summary>
        /// Sends the task to the target server. Returns the error message, empty on success.
        /// </summary>
        /// <param name="task">Task</param>
        string RunTask(StagingTaskInfo task);
    }
}
