using System;

namespace CMS.Base
{
    /// <summary>
    /// Names the debug context of the code run within the scope. The previous name is restored when the scope is disposed.
    /// </summary>
    public sealed class DebugContextScope : IDisposable
    {
        #region "Variables"

        [ThreadStatic]
        private static string mCurrentName;

        private readonly string mPreviousName;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="contextName">Debug context name</param>
        public DebugContextScope(string contextName)
        {
            mPreviousName = mCurrentName;
            mCurrentName = contextName;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Restores the previous debug context.
        /// </summary>
        public void Dispose()
        {
            mCurrentName = mPreviousName;
        }

        #endregion
    }
}
