/*
 * A TreeView that drops left-button double-click messages before the base control sees them, so
 * double-clicking a node triggers none of the default double-click handling.
 */
using System;
using System.Windows.Forms;

namespace WebInstaller
{
    public class ExtendedTreeView : TreeView
    {
        public ExtendedTreeView()
        {
           
        }


        /// <summary>
        /// Ignores double clicks with the left mouse button
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_LBUTTONDBLCLK = 0x203;
            if (m.Msg == WM_LBUTTONDBLCLK)
            {
                m.Result = IntPtr.Zero;
                return;
            }
            base.WndProc(ref m);
        }
    }
}
