using System;
using System.Threading;

using CMS.Helpers;

namespace CMS.Base
{
    /// <summary>
    /// Runs an action in the given thread mode and raises <see cref="ThreadEvents.Finalize"/> when it finishes.
    /// </summary>
    public class CMSThread
    {
        #region "Variables"

        private readonly Action mAction;
        private readonly bool mCopyRequestItems;

        #endregion


        #region "Properties"

        /// <summary>
        /// Thread mode.
        /// </summary>
        public ThreadModeEnum Mode
        {
            get;
            private set;
        }


        /// <summary>
        /// If true, the action may start asynchronous actions.
        /// </summary>
        public bool AllowAsyncActions
        {
            get;
            set;
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="action">Action to run</param>
        /// <param name="copyRequestItems">If true, the thread starts with the request items of the starting thread, except those implementing <see cref="INotCopyThreadItem"/></param>
        /// <param name="mode">Thread mode</param>
        public CMSThread(Action action, bool copyRequestItems, ThreadModeEnum mode)
        {
            mAction = action;
            mCopyRequestItems = copyRequestItems;
            Mode = mode;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Starts the thread. A thread in <see cref="ThreadModeEnum.Sync"/> mode runs on the calling thread.
        /// </summary>
        /// <param name="waitForFinish">If true, the call returns after the action finishes</param>
        public void Start(bool waitForFinish)
        {
            var items = mCopyRequestItems ? RequestStockHelper.GetItemsToCopy() : null;

            if (Mode == ThreadModeEnum.Sync)
            {
                Run();
                return;
            }

            var thread = new Thread(() =>
            {
                RequestStockHelper.CurrentItems = items;
                Run();
            });
            thread.Start();

            if (waitForFinish)
            {
                thread.Join();
            }
        }


        /// <summary>
        /// Runs the action and raises the finalize event.
        /// </summary>
        private void Run()
        {
            try
            {
                mAction();
            }
            finally
            {
                ThreadEvents.Finalize.StartEvent(new ThreadEventArgs { Thread = this });
            }
        }

        #endregion
    }
}
