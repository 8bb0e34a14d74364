namespace CMS.Base
{
    /// <summary>
    /// Simple event handler for the worker queue.
    /// </summary>
    public class SimpleWorkerQueueHandler : SimpleHandler<SimpleWorkerQueueHandler, WorkerQueueEventArgs>
    {
        /// <summary>
        /// Starts the event.
        /// </summary>
        /// <param name="queue">Queue for the event arguments.</param>
        public WorkerQueueEventArgs StartEvent(CMSWorkerQueue queue)
        {
            var e = new WorkerQueueEventArgs
            {
                Queue = queue
            };

            // Returns the event arguments, so callers can inspect them after the handlers have
            // run.
            return StartEvent(e);
        }
    }
}
