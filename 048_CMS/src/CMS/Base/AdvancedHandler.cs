using System;

namespace CMS.Base
{
    /// <summary>
    /// Handler of a system event with handlers before and after the action. <see cref="StartEvent(TArgs, bool)"/> runs the Before handlers and returns
    /// the handler of the running event, whose <see cref="FinishEvent"/> runs the After handlers.
    /// </summary>
    /// <typeparam name="TSelf">Handler type</typeparam>
    /// <typeparam name="TArgs">Event arguments type</typeparam>
    public class AdvancedHandler<TSelf, TArgs> : AbstractHandler, IDisposable
        where TSelf : AdvancedHandler<TSelf, TArgs>, new()
        where TArgs : CMSEventArgs
    {
        #region "Variables"

        private AdvancedHandler<TSelf, TArgs> mParent;
        private bool mFinished;
        private EventHandler<TArgs> mBefore;
        private EventHandler<TArgs> mAfter;

        #endregion


        #region "Events"

        /// <summary>
        /// Raised before the action.
        /// </summary>
        public event EventHandler<TArgs> Before
        {
            add
            {
                Register();
                mBefore += value;
            }
            remove
            {
                mBefore -= value;
            }
        }


        /// <summary>
        /// Raised after the action.
        /// </summary>
        public event EventHandler<TArgs> After
        {
            add
            {
                Register();
                mAfter += value;
            }
            remove
            {
                mAfter -= value;
            }
        }

        #endregion


        #region "Properties"

        /// <summary>
        /// Arguments of the running event.
        /// </summary>
        public TArgs EventArguments
        {
            get;
            private set;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Starts the event: runs the Before handlers and returns the handler of the running event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        /// <param name="allowEvent">If false, no handlers run</param>
        public TSelf StartEvent(TArgs e, bool allowEvent)
        {
            var h = new TSelf();
            AdvancedHandler<TSelf, TArgs> running = h;
            running.EventArguments = e;
            running.mParent = allowEvent ? this : null;

            running.mParent?.mBefore?.Invoke(h, e);

            return h;
        }


        /// <summary>
        /// True if no Before handler cancelled the event.
        /// </summary>
        public bool CanContinue()
        {
            return !EventArguments.Cancelled;
        }


        /// <summary>
        /// Finishes the event: runs the After handlers once.
        /// </summary>
        public void FinishEvent()
        {
            if (mFinished)
            {
                return;
            }

            mFinished = true;
            mParent?.mAfter?.Invoke(this, EventArguments);
        }


        /// <summary>
        /// Removes the event handlers.
        /// </summary>
        public override void Clear()
        {
            mBefore = null;
            mAfter = null;
        }


        /// <summary>
        /// Ends the running event.
        /// </summary>
        public void Dispose()
        {
            mFinished = true;
        }

        #endregion
    }
}
