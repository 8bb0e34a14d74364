using System;

namespace CMS.Base
{
    /// <summary>
    /// Custom worker that is used for custom background jobs.
    /// </summary>
    /// <do-not-validate/>
    internal class ActionWorker : AbstractWorker
    {
        #region "Constructors"

        /// <summary>
        /// Creates a new worker for a given action and optional key.
        /// </summary>
        /// <param name="action">Action to be run on this thread</param>
        /// <param name="duplicityKey">Key that allows to indentify a duplicity job</param>
        public ActionWorker(Action action, string duplicityKey)
        {
            mAction = action;
            // Without a key, a fresh GUID is used, so no two unkeyed workers share a duplicity
            // key.
            mDuplicityKey = duplicityKey ?? Guid.NewGuid().ToString();
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Get duplicity key.
        /// </summary>
        public override string GetDuplicityKey()
        {
            return mDuplicityKey;
        }


        /// <summary>
        /// Logic run on the worker's thread.
        /// </summary>
        public override void Run()
        {
            // A null action fails here when the job runs, not at construction. Exceptions from the
            // action propagate out of Run.
            mAction();
        }

        #endregion


        #region "Private variables"

        private readonly Action mAction;
        private readonly string mDuplicityKey;

        #endregion
    }
}
