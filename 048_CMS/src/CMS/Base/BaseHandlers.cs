using CMS.Core;

namespace CMS.Base
{
    /// <summary>
    /// Handles the base events.
    /// </summary>
    internal static class BaseHandlers
    {
        #region "Methods"

        /// <summary>
        /// Initializes the handler.
        /// </summary>
        internal static void Init()
        {
            // Runs queued workers for current thread after actual thread is finished
            ThreadEvents.Finalize.Execute += RunQueuedWorkersForThread;
            // At the end of each request, that request's queued workers are flushed.
            RequestEvents.Finalize.Execute += (sender, e) => CMSWorkerQueue.RunCurrentQueuedWorkers();
        }


        /// <summary>
        /// Runs queued workers for specified thread.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Arguments</param>
        private static void RunQueuedWorkersForThread(object sender, ThreadEventArgs e)
        {
            CMSThread thread = e.Thread;
            // Sync threads are skipped, so only threads in any other mode flush the current queue
            // when they finish.
            if (thread.Mode != ThreadModeEnum.Sync)
            {
                CMSWorkerQueue.RunCurrentQueuedWorkers();
            }
        }


        #endregion
    }
}
