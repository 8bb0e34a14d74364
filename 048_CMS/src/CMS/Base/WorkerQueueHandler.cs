namespace CMS.Base
{
    /// <summary>
    /// Event handler for the worker queue.
    /// </summary>
    public class WorkerQueueHandler : AdvancedHandler<WorkerQueueHandler, WorkerQueueEventArgs>
    {
        /// <summary>
        /// Starts the event.
        /// </summary>
        /// <param name="queue">Queue for the event arguments.</param>
        public WorkerQueueHandler StartEvent(CMSWorkerQueue queue)
        {
            var e = new WorkerQueueEventArgs
            {
                Queue = queue
            };

            // Returns the handler itself, which callers must finish, as RunWorkers does with
            // FinishEvent.
            return StartEvent(e, true);
        }
    }
}
