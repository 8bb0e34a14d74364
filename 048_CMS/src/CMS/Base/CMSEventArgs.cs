using System;

namespace CMS.Base
{
    /// <summary>
    /// Base class of the system event arguments.
    /// </summary>
    public class CMSEventArgs : EventArgs
    {
        #region "Properties"

        /// <summary>
        /// True if a handler cancelled the event.
        /// </summary>
        public bool Cancelled
        {
            get;
            private set;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Cancels the event, so the action it guards does not run.
        /// </summary>
        public void Cancel()
        {
            Cancelled = true;
        }

        #endregion
    }
}
