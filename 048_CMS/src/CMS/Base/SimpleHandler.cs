using System;

namespace CMS.Base
{
    /// <summary>
    /// Handler of a system event that runs its handlers once.
    /// </summary>
    /// <typeparam name="TSelf">Handler type</typeparam>
    /// <typeparam name="TArgs">Event arguments type</typeparam>
    public class SimpleHandler<TSelf, TArgs> : AbstractHandler
        where TSelf : SimpleHandler<TSelf, TArgs>
        where TArgs : EventArgs
    {
        #region "Events"

        /// <summary>
        /// Raised when the event starts.
        /// </summary>
        public event EventHandler<TArgs> Execute;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public SimpleHandler()
        {
            Register();
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Runs the event handlers and returns the event arguments.
        /// </summary>
        /// <param name="e">Event arguments</param>
        public TArgs StartEvent(TArgs e)
        {
            Execute?.Invoke(this, e);

            return e;
        }


        /// <summary>
        /// Removes the event handlers.
        /// </summary>
        public override void Clear()
        {
            Execute = null;
        }

        #endregion
    }
}
