using System.Collections.Generic;

namespace CMS.Base
{
    /// <summary>
    /// Base class of the system event handlers.
    /// </summary>
    public abstract class AbstractHandler
    {
        #region "Variables"

        private static readonly List<AbstractHandler> mHandlers = new List<AbstractHandler>();

        #endregion


        #region "Methods"

        /// <summary>
        /// Keeps the handler, so <see cref="ClearAllHandlers"/> clears it.
        /// </summary>
        protected void Register()
        {
            lock (mHandlers)
            {
                if (!mHandlers.Contains(this))
                {
                    mHandlers.Add(this);
                }
            }
        }


        /// <summary>
        /// Removes the event handlers attached to this handler.
        /// </summary>
        public abstract void Clear();


        /// <summary>
        /// Removes the event handlers attached to all system handlers.
        /// </summary>
        public static void ClearAllHandlers()
        {
            lock (mHandlers)
            {
                foreach (var handler in mHandlers)
                {
                    handler.Clear();
                }
            }
        }

        #endregion
    }
}
