/*
 * Lays out three adjacent toolstrips (select; install and uninstall; start, stop and restart)
 * above a one-pixel delimiter panel, and reports every button click as an action through
 * OnClickToolbarButton. The constructor order matters: InitializeComponent creates the controls,
 * CheckButtonsSize fixes button widths, AlignToolStrips places each strip from the previous
 * strip's right edge, and ResizeLastToolStrip stretches the action strip from its final X to the
 * right edge. Button Tags are strings, which ToolStripButton_Click converts through
 * ControlsHelper.GetAction. ShowOrHideButton and EnableOrDisableToolStrips adjust the buttons
 * later; hiding or showing Select reruns the layout steps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TORLEVEX.Properties;

namespace TORLEVEX
{
    /// <summary>
    /// Toolbar control with 3 toolstrips - objects split to these toolstip by action
    /// </summary>
    public class ToolbarControl : AbstractUserControl
    {
        #region "Variables"

        /// <summary>
        /// Width bounds applied by CheckButtonsSize: for example, a 53-pixel button becomes 70, a
        /// 120-pixel one becomes 100, and 75 stays 75.
        /// </summary>
        private const int MIN_BUTTON_WIDTH = 70;
        private const int MAX_BUTTON_WIDTH = 100;

        private IContainer components;


        // First toolstrip with 'Select' button
        private ToolStrip tlsSelect;
        private ToolStripButton btnSelect;

        // Second toolstrip with 'Install', 'Uninstall' buttons
        private ToolStrip tlsInstallation;
        /// <summary>
        /// Each button's Tag is set in InitializeComponent to a string naming its action;
        /// ToolStripButton_Click turns it into an Action.
        /// </summary>
        private ToolStripButton btnInstall;
        private ToolStripButton btnUninstall;

        // Third toolstrip with 'Start', 'Stop' and 'Restart' button
        private ToolStrip tlsAction;
        private ToolStripButton btnStart;
        private ToolStripButton btnStop;
        private ToolStripButton btnRestart;

        // Toolbar delimiter
        private Panel pnlDelimiter;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Toolbar control constructor
        /// </summary>
        public ToolbarControl()
        {
            // Has to come first, because every later constructor step reads the strips and buttons
            // it creates.
            InitializeComponent();

            // Create arrays of toolstrips
            CheckButtonsSize(new ToolStrip[] { tlsSelect, tlsInstallation, tlsAction }, MIN_BUTTON_WIDTH, MAX_BUTTON_WIDTH);

            // Align toolstrips
            AlignToolStrips(tlsSelect, tlsInstallation);
            // Runs after the first pair is aligned, because it reads the installation strip's
            // Right, which the previous call has just moved.
            AlignToolStrips(tlsInstallation, tlsAction);

            // Set delimiter color
            SetDelimiterColor();

            // Resize last toolstrip
            ResizeLastToolStrip();

            // Register toolstrip item events
            RegisterEvents();
        }

        #endregion


        #region "Events"

        /// <summary>
        /// Delegate for onclick event for button in toolbarControl 
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="arg">CMS event argument</param>
        public delegate void ClickToolbarButton(object sender, ActionEventArgs arg);


        /// <summary>
        /// Occurs on toolstrip button click
        /// </summary>
        public event ClickToolbarButton OnClickToolbarButton;

        #endregion


        #region "Methods"

        /// <summary>
        /// Localize controls
        /// </summary>
        protected override void LocalizeControls()
        {
            base.LocalizeControls();

            // Localize toolbar
            Localize(btnSelect, "Action_Select");
            // The buttons are no longer AutoSize after CheckButtonsSize, so the localized texts
            // set here keep the clamped widths rather than resizing the buttons.
            Localize(btnInstall, "Action_Install");
            Localize(btnUninstall, "Action_Uninstall");
            Localize(btnStart, "Action_Start");
            Localize(btnStop, "Action_Stop");
            Localize(btnRestart, "Action_Restart");
        }


        /// <summary>
        /// Checks size of buttons in given toolstip
        /// </summary>
        /// <param name="toolStrips">Toolstrip array</param>
        /// <param name="minWidth">Minimal width</param>
        /// <param name="maxWidth">Maximal width</param>
        private void CheckButtonsSize(ToolStrip[] toolStrips, int minWidth, int maxWidth)
        {
            // A null or empty array leaves every button unchanged.
            if ((toolStrips != null) && (toolStrips.Length != 0))
            {
                foreach (ToolStrip strip in toolStrips)
                {
                    foreach (ToolStripItem item in strip.Items)
                    {
                        // Turning AutoSize off makes the assigned width stick; otherwise the item
                        // would size itself back to its content.
                        item.AutoSize = false;

                        // Only widths outside the range change; a width already between minWidth
                        // and maxWidth is kept.
                        if (item.Width < minWidth)
                        {
                            item.Width = minWidth;
                        }
                        else if (item.Width > maxWidth)
                        {
                            item.Width = maxWidth;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Sets delimiter color 
        /// </summary>
        private void SetDelimiterColor()
        {
            // Delimiter panel from back color
            Color color = pnlDelimiter.BackColor;
            // Scales each color channel to four fifths with integer division and keeps alpha, so
            // the line is darker than the panel's current back color; for example, a channel of
            // 240 becomes 192 and 201 becomes 160.
            pnlDelimiter.BackColor = Color.FromArgb(color.A, color.R * 4 / 5, color.G * 4 / 5, color.B * 4 / 5);
        }


        /// <summary>
        /// Aligns toolstrips - next toolstip starts where prev ends
        /// </summary>
        /// <param name="prevToolStrip">Previous toolstrip</param>
        /// <param name="nextToolStrip">Next toolstrip</param>
        private void AlignToolStrips(ToolStrip prevToolStrip, ToolStrip nextToolStrip)
        {
            // The next strip starts two pixels left of the previous strip's right edge, so they
            // overlap; for example, tlsSelect at X 0 and 70 wide has Right 70, so the next Left
            // becomes 68.
            nextToolStrip.Left = prevToolStrip.Right - 2;
        }


        /// <summary>
        /// Resizes last toolstrip - rest of toolbar
        /// </summary>
        private void ResizeLastToolStrip()
        {
            // AutoSize is off so the explicit width holds. Width is the client right edge minus
            // the strip's X, so an 800-wide toolbar with the strip at X 250 gives 550.
            tlsAction.AutoSize = false;
            tlsAction.Size = new Size((this.ClientRectangle.Right - tlsAction.Location.X), tlsAction.Height);
            // Adds Right to the existing anchor, so the strip keeps stretching when the toolbar is
            // resized; the method is called again whenever the strip's X changes.
            tlsAction.Anchor = tlsAction.Anchor | AnchorStyles.Right;
        } 


        /// <summary>
        /// Registers button click events
        /// </summary>
        private void RegisterEvents()
        {
            // Select button
            foreach (ToolStripItem item in tlsSelect.Items)
            {
                // Every item is passed along, but RegisterButtonClickEvent wires only the ones
                // that are ToolStripButtons.
                RegisterButtonClickEvent(item);
            }

            // Installation buttons
            foreach (ToolStripItem item in tlsInstallation.Items)
            {
                RegisterButtonClickEvent(item);
            }

            // Start, Stop, Restart buttons
            foreach (ToolStripItem item in tlsAction.Items)
            {
                RegisterButtonClickEvent(item);
            }
        }


        /// <summary>
        /// Connects click event to button
        /// </summary>
        /// <param name="item">Toolstrip item</param>
        private void RegisterButtonClickEvent(ToolStripItem item)
        {
            // Non-button items such as separators or labels are skipped and never raise
            // OnClickToolbarButton.
            ToolStripButton button = item as ToolStripButton;
            if (button != null)
            {
                button.Click += ToolStripButton_Click;
            }
        }


        /// <summary>
        /// Toolstrip button select click
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void ToolStripButton_Click(object sender, EventArgs e)
        {
            // With no subscribers the click is ignored and no conversion is done.
            if (OnClickToolbarButton != null)
            {
                ToolStripButton button = sender as ToolStripButton;
                if (button != null)
                {
                    // The string Tag from InitializeComponent is converted here into the action
                    // reported to subscribers.
                    Action action = ControlsHelper.GetAction(button.Tag);
                    OnClickToolbarButton.Invoke(this, new ActionEventArgs() { Action = action });
                } 
            }
        }


        /// <summary>
        /// Shows or hides button in toolbar - `visible` and `enabled` parameters
        /// </summary>
        /// <param name="action">Action performed by button</param>
        /// <param name="show">Show or hide</param>
        /// <param name="enabled">Enable or disable</param>
        public void ShowOrHideButton(Action action, bool show, bool enabled)
        {
            switch (action)
            {
                // Only Select changes strip layout, since its whole strip is shown or hidden and
                // the two other strips must shift.
                case Action.Select:
                    // Select toolstrip shows or hides and toolstrips rearranges
                    if (!show)
                    {
                        tlsSelect.Visible = show;
                        // With Select hidden, the installation strip moves to the left edge.
                        tlsInstallation.Location = new Point(0, 0);
                    }
                    else
                    {
                        tlsSelect.Visible = show;
                        tlsSelect.Location = new Point(0, 0);
                        // Places the installation strip flush at the select strip's width, without
                        // the two-pixel overlap that AlignToolStrips gives.
                        tlsInstallation.Location = new Point(tlsSelect.Size.Width, 0);
                    }
                    
                    // Enabled is applied whether the strip is shown or hidden, so the button's
                    // state is already set if the strip is shown again.
                    btnSelect.Enabled = enabled;

                    // Installation toolstrip is changed - change also alignment of last toolstrip
                    tlsAction.Location = new Point(tlsInstallation.Location.X + tlsInstallation.Width, 0);
                    // AlignToolStrips then sets Left to the installation strip's Right minus 2,
                    // and that is the X the action strip ends up with.
                    AlignToolStrips(tlsInstallation, tlsAction);

                    // Stretches the action strip again, because its X has just changed.
                    ResizeLastToolStrip();
                    break;

                case Action.Install:
                    // In these cases only the single button changes; strip positions are not
                    // recalculated.
                    btnInstall.Visible = show;
                    btnInstall.Enabled = enabled;
                    break;

                case Action.Uninstall:
                    btnUninstall.Visible = show;
                    btnUninstall.Enabled = enabled;
                    break;

                case Action.Start:
                    btnStart.Visible = show;
                    btnStart.Enabled = enabled;
                    break;

                case Action.Stop:
                    btnStop.Visible = show;
                    btnStop.Enabled = enabled;
                    break;

                case Action.Restart:
                    btnRestart.Visible = show;
                    btnRestart.Enabled = enabled;
                    break;

                // Actions that have no toolbar button are ignored.
                default:
                    break;
            } 
        }


        /// <summary>
        /// Enables or disables toolstrips for selected service
        /// </summary>
        /// <param name="enable">Enable toolstrips</param>
        /// <param name="includeSelect">IncludeSelect button in operation</param>
        public void EnableOrDisableToolStrips(bool enable, bool includeSelect)
        {
            // When includeSelect is false, the select strip keeps its current Enabled state.
            if (includeSelect)
            {
                tlsSelect.Enabled = enable;   
            }
            
            // Strip-level Enabled is separate from the per-button Enabled set by ShowOrHideButton;
            // a button can be used only when both are on.
            tlsAction.Enabled = enable;
            tlsInstallation.Enabled = enable;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlDelimiter = new System.Windows.Forms.Panel();
            this.tlsAction = new System.Windows.Forms.ToolStrip();
            this.btnStart = new System.Windows.Forms.ToolStripButton();
            this.btnStop = new System.Windows.Forms.ToolStripButton();
            this.btnRestart = new System.Windows.Forms.ToolStripButton();
            this.tlsSelect = new System.Windows.Forms.ToolStrip();
            this.btnSelect = new System.Windows.Forms.ToolStripButton();
            this.tlsInstallation = new System.Windows.Forms.ToolStrip();
            this.btnInstall = new System.Windows.Forms.ToolStripButton();
            this.btnUninstall = new System.Windows.Forms.ToolStripButton();
            this.tlsAction.SuspendLayout();
            this.tlsSelect.SuspendLayout();
            this.tlsInstallation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDelimiter
            // 
            this.pnlDelimiter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDelimiter.Location = new System.Drawing.Point(0, 45);
            this.pnlDelimiter.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDelimiter.Name = "pnlDelimiter";
            this.pnlDelimiter.Size = new System.Drawing.Size(800, 1);
            this.pnlDelimiter.TabIndex = 2;
            // 
            // tlsAction
            // 
            this.tlsAction.BackgroundImage = global::TORLEVEX.Properties.Resources.toolstrip_backgrip;
            this.tlsAction.Dock = System.Windows.Forms.DockStyle.None;
            this.tlsAction.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlsAction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnStart,
            this.btnStop,
            this.btnRestart});
            this.tlsAction.Location = new System.Drawing.Point(386, 0);
            this.tlsAction.Name = "tlsAction";
            this.tlsAction.Padding = new System.Windows.Forms.Padding(0);
            this.tlsAction.Size = new System.Drawing.Size(181, 46);
            this.tlsAction.TabIndex = 1;
            this.tlsAction.Text = "toolStripAction";
            // 
            // btnStart
            // 
            this.btnStart.Image = global::TORLEVEX.Properties.Resources.start;
            this.btnStart.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStart.Margin = new System.Windows.Forms.Padding(8, 1, 0, 2);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(53, 43);
            this.btnStart.Tag = "Start";
            this.btnStart.Text = "btnStart";
            this.btnStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnStop
            // 
            this.btnStop.Image = global::TORLEVEX.Properties.Resources.stop;
            this.btnStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(53, 43);
            this.btnStop.Tag = "Stop";
            this.btnStop.Text = "btnStop";
            this.btnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnRestart
            // 
            this.btnRestart.Image = global::TORLEVEX.Properties.Resources.restart;
            this.btnRestart.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRestart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.Size = new System.Drawing.Size(65, 43);
            this.btnRestart.Tag = "Restart";
            this.btnRestart.Text = "btnRestart";
            this.btnRestart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tlsSelect
            // 
            this.tlsSelect.BackgroundImage = global::TORLEVEX.Properties.Resources.toolstrip_backgrip;
            this.tlsSelect.Dock = System.Windows.Forms.DockStyle.None;
            this.tlsSelect.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlsSelect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSelect});
            this.tlsSelect.Location = new System.Drawing.Point(0, 0);
            this.tlsSelect.Name = "tlsSelect";
            this.tlsSelect.Padding = new System.Windows.Forms.Padding(0);
            this.tlsSelect.Size = new System.Drawing.Size(70, 46);
            this.tlsSelect.TabIndex = 0;
            this.tlsSelect.Text = "toolStripSelect";
            // 
            // btnSelect
            // 
            this.btnSelect.Image = global::TORLEVEX.Properties.Resources.select;
            this.btnSelect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelect.Margin = new System.Windows.Forms.Padding(8, 1, 0, 2);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(60, 43);
            this.btnSelect.Tag = "Select";
            this.btnSelect.Text = "btnSelect";
            this.btnSelect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tlsInstallation
            // 
            this.tlsInstallation.BackgroundImage = global::TORLEVEX.Properties.Resources.toolstrip_backgrip;
            this.tlsInstallation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tlsInstallation.Dock = System.Windows.Forms.DockStyle.None;
            this.tlsInstallation.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlsInstallation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnInstall,
            this.btnUninstall});
            this.tlsInstallation.Location = new System.Drawing.Point(142, 0);
            this.tlsInstallation.Name = "tlsInstallation";
            this.tlsInstallation.Padding = new System.Windows.Forms.Padding(0);
            this.tlsInstallation.Size = new System.Drawing.Size(176, 46);
            this.tlsInstallation.TabIndex = 1;
            this.tlsInstallation.Text = "toolStrip1";
            // 
            // btnInstall
            // 
            this.btnInstall.Image = global::TORLEVEX.Properties.Resources.add;
            this.btnInstall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnInstall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInstall.Margin = new System.Windows.Forms.Padding(8, 1, 0, 2);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(60, 43);
            this.btnInstall.Tag = "Install";
            this.btnInstall.Text = "btnInstall";
            this.btnInstall.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnUninstall
            // 
            this.btnUninstall.Image = global::TORLEVEX.Properties.Resources.uninstall;
            this.btnUninstall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnUninstall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUninstall.Name = "btnUninstall";
            this.btnUninstall.Size = new System.Drawing.Size(75, 43);
            this.btnUninstall.Tag = "Uninstall";
            this.btnUninstall.Text = "btnUninstall";
            this.btnUninstall.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolbarControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDelimiter);
            this.Controls.Add(this.tlsAction);
            this.Controls.Add(this.tlsInstallation);
            this.Controls.Add(this.tlsSelect);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ToolbarControl";
            this.Size = new System.Drawing.Size(800, 46);
            this.tlsAction.ResumeLayout(false);
            this.tlsAction.PerformLayout();
            this.tlsSelect.ResumeLayout(false);
            this.tlsSelect.PerformLayout();
            this.tlsInstallation.ResumeLayout(false);
            this.tlsInstallation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
