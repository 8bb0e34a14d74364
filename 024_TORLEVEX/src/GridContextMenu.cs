/*
 * Builds a right-click menu with install and uninstall items, a separator, and start, stop and
 * restart items, and reports any item click as an action through one event. GetNewMenuItem stores
 * each item's action in its Tag and attaches the shared click handler. That handler reads the Tag
 * back through ControlsHelper.GetAction and raises OnClickMenuItem with an ActionEventArgs.
 * Callers subscribe to OnClickMenuItem and call EnableOrDisable to match the items to the selected
 * service.
 */
using CMS.Base;
using System;
using System.Drawing;
using System.Windows.Forms;

using CMS.Helpers;

namespace TORLEVEX
{
    /// <summary>
    /// Grid context menu
    /// </summary>
    public class GridContextMenu : ContextMenuStrip
    {
        #region "Variables"

        /// <summary>
        /// Possible actions related to service
        /// </summary>
        private ToolStripMenuItem tsmiInstall;
        private ToolStripMenuItem tsmiUninstall;
        /// <summary>
        /// The separator only divides the installation items from the run-state items; it gets no
        /// Tag and no click handler, so it never raises OnClickMenuItem.
        /// </summary>
        private ToolStripSeparator tsSeparator;
        private ToolStripMenuItem tsmiStart;
        private ToolStripMenuItem tsmiStop;
        private ToolStripMenuItem tsmiRestart;

        #endregion


        #region "Events"

        /// <summary>
        /// Event invoked when selected service menu item
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="arg">CMS event argument</param>
        public delegate void ClickMenuItem(object sender, ActionEventArgs arg);


        /// <summary>
        /// Event on click menu item
        /// </summary>
        public event ClickMenuItem OnClickMenuItem;

        #endregion


        #region "Constructors"

        /// <summary>
        /// GridContextMenu constructor
        /// </summary>
        public GridContextMenu()
        {
            // Must run before EnableOrDisable is usable, because that method dereferences every
            // item field without a null check.
            Initialization();
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Init view
        /// </summary>
        private void Initialization()
        {
            // Create new menu items
            tsmiInstall = GetNewMenuItem("tsmiInstall", ResHelper.GetString("Action_Install"), Action.Install);
            // Menu texts are read from resources once, here; nothing in this class reads them
            // again later.
            tsmiUninstall = GetNewMenuItem("tsmiUninstall", ResHelper.GetString("Action_Uninstall"), Action.Uninstall);

            tsmiStart = GetNewMenuItem("tsmiStart", ResHelper.GetString("Action_Start"), Action.Start);
            tsmiStop = GetNewMenuItem("tsmiStop", ResHelper.GetString("Action_Stop"), Action.Stop);
            tsmiRestart = GetNewMenuItem("tsmiRestart", ResHelper.GetString("Action_Restart"), Action.Restart);

            tsSeparator = new ToolStripSeparator
            {
                Name = "tsSeparator"
            };

            // Add toolStrip items
            Items.AddRange(new ToolStripItem[] 
            {
                tsmiInstall, 
                tsmiUninstall,
                tsSeparator,
                tsmiStart,
                tsmiStop,
                tsmiRestart
            });

            Name = "contextMenu";
            Size = new Size(114, 120);
        }


        /// <summary>
        /// Gets new menu item
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="text">Text</param>
        /// <param name="action">Action</param>
        private ToolStripMenuItem GetNewMenuItem(string name, string text, Action action)
        {
            // Tag holds the Action value itself, and newMenuItem_Click later passes it to
            // ControlsHelper.GetAction.
            ToolStripMenuItem result = new ToolStripMenuItem()
            {
                Name = name,
                Text = text,
                Size = new Size(113, 22),
                Tag = action
            };

            // All five items share this one handler and are told apart only by their Tag.
            result.Click += newMenuItem_Click;
            return result;
        }


        /// <summary>
        /// New menu item click
        /// </summary>
        private void newMenuItem_Click(object sender, EventArgs e)
        {
            // With no subscribers a click is ignored and no event arguments are built.
            if (OnClickMenuItem != null)
            {
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                if (menuItem != null)
                {
                    // Converts the Tag stored by GetNewMenuItem back into the action to report.
                    Action action = ControlsHelper.GetAction(menuItem.Tag);
                    OnClickMenuItem.Invoke(this, new ActionEventArgs() { Action = action });
                }
            }
        }


        /// <summary>
        /// Enable or disable requested toolTip items
        /// </summary>
        public void EnableOrDisable(bool installEnabled, bool uninstallEnabled, bool startEnabled, bool stopEnabled, bool restartEnabled)
        {
            // Each flag maps to exactly one item; the separator is left as it is.
            tsmiInstall.Enabled = installEnabled;
            tsmiUninstall.Enabled = uninstallEnabled;
            tsmiStart.Enabled = startEnabled;
            tsmiStop.Enabled = stopEnabled;
            tsmiRestart.Enabled = restartEnabled;
        }
        #endregion
    }
}
