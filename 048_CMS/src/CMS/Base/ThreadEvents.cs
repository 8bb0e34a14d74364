namespace CMS.Base
{
    /// <summary>
    /// Thread events.
    /// </summary>
    public static class ThreadEvents
    {
        /// <summary>
        /// Raised when a <see cref="CMSThread"/> finishes.
        /// </summary>
        public static readonly ThreadEventHandler Finalize = new ThreadEventHandler();


        /// <summary>
        /// Raised around the run of a worker queue.
        /// </summary>
        public static readonly WorkerQueueHandler RunWorkerQueue = new WorkerQueueHandler();


        /// <summary>
        /// Raised when all workers of a queue finished.
        /// </summary>
        public static readonly SimpleWorkerQueueHandler WorkerQueueFinished = new SimpleWorkerQueueHandler();
    }
}
