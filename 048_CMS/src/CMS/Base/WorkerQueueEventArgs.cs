namespace CMS.Base
{
    /// <summary>
    /// Event arguments for the worker queue.
    /// </summary>
    public class WorkerQueueEventArgs : CMSEventArgs
    {
        #region "Properties"

        /// <summary>
        /// Queue for the event arguments.
        /// </summary>
        public CMSWorkerQueue Queue
        {
            // Gives handlers the queue that raised the event.
            get;
            set;
        }

        #endregion
    }
}
