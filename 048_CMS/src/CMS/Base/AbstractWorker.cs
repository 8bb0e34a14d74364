using System;

namespace CMS.Base
{
    /// <summary>
    /// Background job queued in <see cref="CMSWorkerQueue"/>.
    /// </summary>
    public abstract class AbstractWorker
    {
        #region "Events"

        /// <summary>
        /// Raised when the asynchronous run stops.
        /// </summary>
        public event EventHandler OnStop;

        #endregion


        #region "Properties"

        /// <summary>
        /// If true, the worker is cancelled and does not run.
        /// </summary>
        public bool Cancel
        {
            get;
            set;
        }


        /// <summary>
        /// If true, the worker is meant to run after the workers queued before it.
        /// </summary>
        public bool RunInSequence
        {
            get;
            set;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns the key of the job. A worker queued later with the same key cancels this one. Null if the job has no duplicates.
        /// </summary>
        public virtual string GetDuplicityKey()
        {
            return null;
        }


        /// <summary>
        /// Logic of the worker.
        /// </summary>
        public abstract void Run();


        /// <summary>
        /// Runs the worker on a new thread and raises <see cref="OnStop"/> when it stops.
        /// </summary>
        public void RunAsync()
        {
            var thread = new CMSThread(RunAndStop, false, ThreadModeEnum.Async);
            thread.Start(false);
        }


        /// <summary>
        /// Runs the worker and raises <see cref="OnStop"/>.
        /// </summary>
        private void RunAndStop()
        {
            try
            {
                Run();
            }
            finally
            {
                OnStop?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
