using System;
using System.Windows.Forms;

namespace WinFormsFramework
{
    /// <summary>
    /// Runs a method on the thread that owns the given control (for updates from worker threads).
    /// </summary>
    public class InvokeHelper : IDisposable
    {
        #region "Variables"

        private Control mControl;

        #endregion


        #region "Methods"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="control">Control whose thread runs the methods</param>
        public InvokeHelper(Control control)
        {
            mControl = control;
        }


        /// <summary>
        /// Runs the method through the control's Invoke when called from another thread, else directly.
        /// Nothing runs once the control is disposed.
        /// </summary>
        /// <param name="method">Method to run</param>
        public void InvokeMethod(Delegate method)
        {
            if ((mControl == null) || mControl.IsDisposed)
            {
                return;
            }

            if (mControl.InvokeRequired)
            {
                mControl.Invoke(method);
            }
            else
            {
                method.DynamicInvoke();
            }
        }


        /// <summary>
        /// Releases the control.
        /// </summary>
        public void Dispose()
        {
            mControl = null;
        }

        #endregion
    }
}
