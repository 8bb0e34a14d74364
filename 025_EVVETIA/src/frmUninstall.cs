/*
 * A four-step wizard dialog lists the chosen projects, lets the user pick what to remove, runs the
 * removal in the background and reports the result. Each press of btnUninstall_Click raises
 * CurrentStep, and SetStep shows the matching pnlStepN panel. At step 3, Uninstall starts an IIS7
 * or IIS6 removal worker and a timer. timer_Tick then polls the static ThreadDelete state (logs,
 * processed count, running threads) into the log box and progress bar. When no threads remain,
 * timer_Tick calls btnUninstall_Click itself to reach step 4. On close, the GUIDs that
 * ThreadDelete reports as removed are copied into RemovedProjects for the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using InstallationHelper;

namespace EVVETIA
{
    /// <summary>
    /// Окно удаления проекта(ов)
    /// </summary>
    public class frmUninstall : EVVETIASkinForm
    {
        #region VARIABLES
        /// <summary>
        /// Удаленные проекты
        /// </summary>
        public List<Guid> RemovedProjects = new List<Guid>();
        /// <summary>
        /// Set on the first Stop press while threads are running; on any later press a message box
        /// also says the uninstall was stopped.
        /// </summary>
        private bool cancelPressed = false;
        /// <summary>
        /// Filled once by InitListToRemove; handed to the removal worker, and its count sizes the
        /// progress bar.
        /// </summary>
        private List<ProjectToRemoveItem> ProjsToRemove = new List<ProjectToRemoveItem>();
        private IContainer components;
        private Button btnUninstall;
        private Button btnCancel;
        /// <summary>
        /// Таймер
        /// </summary>
        private Timer timer;
        private Panel pnlStep1;
        private TextBox txtListToRemove;
        private Label lblWillBeUninstalled;
        private Panel pnlStep2;
        private Panel pnlStep3;
        private Panel pnlStep4;
        private Label lblFinished;
        private TextBox txtLog;
        private Label lblProgressLog;
        private GroupBox grpAction;
        private RadioButton radRemoveAll;
        private RadioButton radRemoveSelected;
        private CheckBox chkAppPool;
        private CheckBox chkDatabase;
        private CheckBox chkShowErrors;
        /// <summary>
        /// Шаг, на котором находится окно
        /// </summary>
        private int CurrentStep = 1;
        private ProgressBar barProgress;
        private CheckBox chkFilesystem;
        private CheckBox chkRemoveItem;
        private Panel pnlFooter;
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Инициализация
        /// </summary>
        /// <param name="pl"></param>
        /// <param name="selected"></param>
        public frmUninstall(ProjectList pl, IEnumerable<Guid> selected)
        {
            InitializeComponent();

            this.ProjectList = pl;

            this.Localize(lblTitle);
            this.Localize(this);

            this.Localize(this.radRemoveAll);

            this.Localize(this.radRemoveSelected);

            this.Localize(this.chkAppPool);

            this.Localize(this.chkDatabase);

            this.Localize(this.chkFilesystem);

            this.Localize(this.chkRemoveItem);

            this.Localize(this.btnCancel, "general.close");
            this.Localize(this.btnUninstall, "general.next");

            this.Localize(this.lblWillBeUninstalled);

            this.Localize(this.lblProgressLog);
            this.Localize(this.grpAction);
            this.Localize(this.lblFinished);

            // Keeps chkShowErrors right-aligned after localization changes its auto-sized width;
            // for example, a right edge of 422 and a new width of 120 give Left 302.
            int tmpR = this.chkShowErrors.Right;
            this.Localize(this.chkShowErrors);
            this.chkShowErrors.Left = tmpR - this.chkShowErrors.Width;

            // Sets the starting enabled state of the option boxes, because the designer checks
            // radRemoveAll before wiring this handler, so no CheckedChanged event has fired.
            radRemoveAll_CheckedChanged(this, EventArgs.Empty);

            this.InitListToRemove(selected);

            // Read-only text boxes would otherwise show the control background colour.
            this.txtListToRemove.BackColor =
                this.txtLog.BackColor = SystemColors.Window;
        }
        #endregion

        #region METHODS

        #region GENERAL
        private void btnUninstall_Click(object sender, EventArgs e)
        {
            this.CurrentStep++;
            switch (this.CurrentStep)
            {
                case 0:
                case 1:
                    this.Localize(this.btnUninstall, "general.next");
                    this.SetStep(this.CurrentStep);
                    break;
                case 2:
                    // Uses the button's own localization key, so at step 2 it no longer reads as
                    // Next.
                    this.Localize(this.btnUninstall);
                    this.SetStep(this.CurrentStep);
                    break;
                case 3:
                    this.SetStep(this.CurrentStep);
                    this.Uninstall();
                    break;
                case 4:
                    // Only an empty error log shows the finished panel; otherwise the log panel
                    // stays visible and a message points the user to it.
                    if (ThreadDelete.ThreadLogError.Length == 0)
                    {
                        this.SetStep(this.CurrentStep);
                        this.barProgress.Visible = false;
                    }
                    else
                    {
                        MessageBox.Show(this.GetString("frmuninstall.uninstallfailedseelog"), this.GetString("mess.error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }

        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (this.grpAction.Visible)
            {
                this.grpAction.Visible = false;
            }
            // Comparing lengths avoids rebuilding the text box on every tick; the selected log is
            // copied only when its length differs from what is shown.
            if (this.txtLog.Text.Length != (this.chkShowErrors.Checked ? ThreadDelete.ThreadLogError.Length : ThreadDelete.ThreadLog.Length))
            {
                this.SetLogToTextBox();
            }
            if (this.barProgress.Value != ThreadDelete.ProcessedItems)
            {
                this.barProgress.Value = ThreadDelete.ProcessedItems;
            }
            // Once no worker threads remain, the timer stops, Stop turns back into Close, and the
            // wizard advances to step 4.
            if (ThreadDelete.RunningThreads <= 0)
            {
                this.timer.Stop();
                this.Localize(this.btnCancel, "general.close");
                this.btnUninstall_Click(this, EventArgs.Empty);
            }
        }

        private void radRemoveAll_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler; the per-item options can be edited only in
            // remove-selected mode, and the app pool option also needs IIS7.
            this.chkAppPool.Enabled = this.radRemoveSelected.Checked && IISHelper.IsIIS7;
            this.chkDatabase.Enabled = this.radRemoveSelected.Checked;
            this.chkFilesystem.Enabled = this.radRemoveSelected.Checked;
            this.chkRemoveItem.Enabled = this.radRemoveSelected.Checked;
        }

        private void SetStep(int index)
        {
            // Only direct children of the form whose names begin with pnlStep are toggled; for
            // example, index 3 shows pnlStep3 and hides the other step panels, and barProgress is
            // left alone.
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is Panel && ctrl.Name.StartsWith("pnlStep"))
                {
                    ctrl.Visible = ctrl.Name == "pnlStep" + index;
                }
            }
        }

        private void InitListToRemove(IEnumerable<Guid> list)
        {
            this.SetTextToTextBox(this.txtListToRemove, String.Empty);
            StringBuilder sb = new StringBuilder();
            foreach (Guid item in list)
            {
                // GUIDs that SelectItem cannot resolve are skipped without notice; each one found
                // gets its connection strings read from its path and one "Name (Path)" line.
                ProjectItem projItem = this.ProjectList.SelectItem(item);
                if (projItem != null)
                {
                    String src, bak;
                    src = bak = null;
                    FilesHelper.GetConnectionString(projItem.Path, out src, out bak);
                    this.ProjsToRemove.Add(new ProjectToRemoveItem(projItem.GUID, projItem.Path, src, bak, projItem.Name));
                    sb.AppendLine(String.Format("{0} ({1})", projItem.Name, projItem.Path));
                }
            }
            this.SetTextToTextBox(this.txtListToRemove, sb.ToString());
        }

        private void Uninstall()
        {
            // In remove-all mode every flag is true whatever the disabled checkboxes show;
            // otherwise each flag follows its checkbox.
            bool appPool = this.radRemoveAll.Checked || this.chkAppPool.Checked;
            bool database = this.radRemoveAll.Checked || this.chkDatabase.Checked;
            bool filesystem = this.radRemoveAll.Checked || this.chkFilesystem.Checked;
            bool removeProject = this.radRemoveAll.Checked || this.chkRemoveItem.Checked;
            // The worker is chosen by IIS version; both workers receive the same arguments.
            if (InstallationHelper.IISHelper.IsIIS7)
            {
                ThreadDeleteIIS7 threadDelete=new ThreadDeleteIIS7();
                threadDelete.RunAsync(this.ProjsToRemove, appPool, database, filesystem, removeProject);
            }
            else
            {
                ThreadDeleteIIS6 threadDelete = new ThreadDeleteIIS6();
                threadDelete.RunAsync(this.ProjsToRemove, appPool, database, filesystem, removeProject);
            }

            // One more than the project count, so 3 projects give a maximum of 4.
            this.barProgress.Maximum = this.ProjsToRemove.Count + 1;
            // Next stays disabled while the removal runs; the timer re-enters btnUninstall_Click
            // when it finishes.
            this.btnUninstall.Enabled = false;
            this.Localize(this.btnCancel, "general.stop");
            this.timer.Start();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel carries DialogResult.Cancel, so when no threads run the dialog simply
            // closes; while threads run, None keeps it open and the workers are asked to stop.
            if (ThreadDelete.RunningThreads > 0)
            {
                if (this.cancelPressed)
                {
                    MessageBox.Show(this.GetString("frmuninstall.uninstallstopped"));
                }
                this.DialogResult = DialogResult.None;
                this.cancelPressed = true;
                ThreadDelete.Stop();
            }
        }

        private void chkShowErrors_CheckedChanged(object sender, EventArgs e)
        {
            this.SetTextToTextBox(this.txtLog, this.chkShowErrors.Checked ? ThreadDelete.ThreadLogError.ToString() : ThreadDelete.ThreadLog.ToString());
        }

        private void frmUninstall_Shown(object sender, EventArgs e)
        {
            this.SetStep(this.CurrentStep);
        }

        private void frmUninstall_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Copies the removed GUIDs into the public list, so the caller can read them after the
            // dialog returns.
            if (ThreadDelete.RemovedProjects != null && ThreadDelete.RemovedProjects.Count > 0)
            {
                foreach (Guid item in ThreadDelete.RemovedProjects)
                {
                    this.RemovedProjects.Add(item);
                }
            }
        }
        #endregion

        #region HELPERS
        private void SetLogToTextBox()
        {
            this.SetTextToTextBox(this.txtLog, this.chkShowErrors.Checked ? ThreadDelete.ThreadLogError.ToString() : ThreadDelete.ThreadLog.ToString());
        }

        private void SetTextToTextBox(TextBox box, String text)
        {
            // The selection is cleared and placed at the start, so the box shows the top of its
            // text with nothing highlighted.
            box.Text = text;
            box.SelectionLength = 0;
            box.SelectionStart = 0;
        }
        #endregion

        #region GENERATED
        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only on an explicit dispose; components owns the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnUninstall = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.pnlStep1 = new System.Windows.Forms.Panel();
            this.txtListToRemove = new System.Windows.Forms.TextBox();
            this.lblWillBeUninstalled = new System.Windows.Forms.Label();
            this.pnlStep2 = new System.Windows.Forms.Panel();
            this.grpAction = new System.Windows.Forms.GroupBox();
            this.chkRemoveItem = new System.Windows.Forms.CheckBox();
            this.chkFilesystem = new System.Windows.Forms.CheckBox();
            this.radRemoveAll = new System.Windows.Forms.RadioButton();
            this.radRemoveSelected = new System.Windows.Forms.RadioButton();
            this.chkAppPool = new System.Windows.Forms.CheckBox();
            this.chkDatabase = new System.Windows.Forms.CheckBox();
            this.pnlStep3 = new System.Windows.Forms.Panel();
            this.chkShowErrors = new System.Windows.Forms.CheckBox();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.lblProgressLog = new System.Windows.Forms.Label();
            this.pnlStep4 = new System.Windows.Forms.Panel();
            this.lblFinished = new System.Windows.Forms.Label();
            this.barProgress = new System.Windows.Forms.ProgressBar();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlStep1.SuspendLayout();
            this.pnlStep2.SuspendLayout();
            this.grpAction.SuspendLayout();
            this.pnlStep3.SuspendLayout();
            this.pnlStep4.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUninstall
            // 
            this.btnUninstall.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUninstall.Location = new System.Drawing.Point(269, 10);
            this.btnUninstall.Name = "btnUninstall";
            this.btnUninstall.Size = new System.Drawing.Size(75, 27);
            this.btnUninstall.TabIndex = 1;
            this.btnUninstall.Text = "btnUninstall";
            this.btnUninstall.UseVisualStyleBackColor = true;
            this.btnUninstall.Click += new System.EventHandler(this.btnUninstall_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(357, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // pnlStep1
            // 
            this.pnlStep1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom))));
            this.pnlStep1.BackColor = System.Drawing.Color.White;
            this.pnlStep1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStep1.Controls.Add(this.txtListToRemove);
            this.pnlStep1.Controls.Add(this.lblWillBeUninstalled);
            this.pnlStep1.Location = new System.Drawing.Point(0, 77);
            this.pnlStep1.Name = "pnlStep1";
            this.pnlStep1.Size = new System.Drawing.Size(448, 230);
            this.pnlStep1.TabIndex = 11;
            // 
            // txtListToRemove
            // 
            this.txtListToRemove.Location = new System.Drawing.Point(18, 36);
            this.txtListToRemove.Multiline = true;
            this.txtListToRemove.Name = "txtListToRemove";
            this.txtListToRemove.ReadOnly = true;
            this.txtListToRemove.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtListToRemove.Size = new System.Drawing.Size(405, 141);
            this.txtListToRemove.TabIndex = 1;
            this.txtListToRemove.WordWrap = false;
            // 
            // lblWillBeUninstalled
            // 
            this.lblWillBeUninstalled.AutoSize = true;
            this.lblWillBeUninstalled.Location = new System.Drawing.Point(15, 20);
            this.lblWillBeUninstalled.Name = "lblWillBeUninstalled";
            this.lblWillBeUninstalled.Size = new System.Drawing.Size(99, 13);
            this.lblWillBeUninstalled.TabIndex = 0;
            this.lblWillBeUninstalled.Text = "lblWillBeUninstalled";
            // 
            // pnlStep2
            // 
            this.pnlStep2.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom))));
            this.pnlStep2.BackColor = System.Drawing.Color.White;
            this.pnlStep2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStep2.Controls.Add(this.grpAction);
            this.pnlStep2.Location = new System.Drawing.Point(0, 77);
            this.pnlStep2.Name = "pnlStep2";
            this.pnlStep2.Size = new System.Drawing.Size(448, 230);
            this.pnlStep2.TabIndex = 12;
            // 
            // grpAction
            // 
            this.grpAction.Controls.Add(this.chkRemoveItem);
            this.grpAction.Controls.Add(this.chkFilesystem);
            this.grpAction.Controls.Add(this.radRemoveAll);
            this.grpAction.Controls.Add(this.radRemoveSelected);
            this.grpAction.Controls.Add(this.chkAppPool);
            this.grpAction.Controls.Add(this.chkDatabase);
            this.grpAction.Location = new System.Drawing.Point(19, 20);
            this.grpAction.Location = new System.Drawing.Point(18, 31);
            this.grpAction.Name = "grpAction";
            this.grpAction.Size = new System.Drawing.Size(404, 164);
            this.grpAction.TabIndex = 10;
            this.grpAction.TabStop = false;
            this.grpAction.Text = "grpAction";
            // 
            // chkRemoveItem
            // 
            this.chkRemoveItem.AutoSize = true;
            this.chkRemoveItem.Checked = true;
            this.chkRemoveItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRemoveItem.Enabled = false;
            this.chkRemoveItem.Location = new System.Drawing.Point(54, 134);
            this.chkRemoveItem.Name = "chkRemoveItem";
            this.chkRemoveItem.Size = new System.Drawing.Size(104, 17);
            this.chkRemoveItem.TabIndex = 12;
            this.chkRemoveItem.Text = "chkRemoveItem";
            this.chkRemoveItem.UseVisualStyleBackColor = true;
            // 
            // chkFilesystem
            // 
            this.chkFilesystem.AutoSize = true;
            this.chkFilesystem.Location = new System.Drawing.Point(54, 65);
            this.chkFilesystem.Name = "chkFilesystem";
            this.chkFilesystem.Size = new System.Drawing.Size(92, 17);
            this.chkFilesystem.TabIndex = 11;
            this.chkFilesystem.Text = "chkFilesystem";
            this.chkFilesystem.UseVisualStyleBackColor = true;
            // 
            // radRemoveAll
            // 
            this.radRemoveAll.AutoSize = true;
            this.radRemoveAll.Checked = true;
            this.radRemoveAll.Location = new System.Drawing.Point(16, 19);
            this.radRemoveAll.Name = "radRemoveAll";
            this.radRemoveAll.Size = new System.Drawing.Size(91, 17);
            this.radRemoveAll.TabIndex = 7;
            this.radRemoveAll.TabStop = true;
            this.radRemoveAll.Text = "radRemoveAll";
            this.radRemoveAll.UseVisualStyleBackColor = true;
            this.radRemoveAll.CheckedChanged += new System.EventHandler(this.radRemoveAll_CheckedChanged);
            // 
            // radRemoveSelected
            // 
            this.radRemoveSelected.AutoSize = true;
            this.radRemoveSelected.Location = new System.Drawing.Point(16, 42);
            this.radRemoveSelected.Name = "radRemoveSelected";
            this.radRemoveSelected.Size = new System.Drawing.Size(122, 17);
            this.radRemoveSelected.TabIndex = 8;
            this.radRemoveSelected.Text = "radRemoveSelected";
            this.radRemoveSelected.UseVisualStyleBackColor = true;
            this.radRemoveSelected.CheckedChanged += new System.EventHandler(this.radRemoveAll_CheckedChanged);
            // 
            // chkAppPool
            // 
            this.chkAppPool.AutoSize = true;
            this.chkAppPool.Location = new System.Drawing.Point(54, 88);
            this.chkAppPool.Name = "chkAppPool";
            this.chkAppPool.Size = new System.Drawing.Size(84, 17);
            this.chkAppPool.TabIndex = 4;
            this.chkAppPool.Text = "chkAppPool";
            this.chkAppPool.UseVisualStyleBackColor = true;
            // 
            // chkDatabase
            // 
            this.chkDatabase.AutoSize = true;
            this.chkDatabase.Location = new System.Drawing.Point(54, 111);
            this.chkDatabase.Name = "chkDatabase";
            this.chkDatabase.Size = new System.Drawing.Size(90, 17);
            this.chkDatabase.TabIndex = 5;
            this.chkDatabase.Text = "chkDatabase";
            this.chkDatabase.UseVisualStyleBackColor = true;
            // 
            // pnlStep3
            // 
            this.pnlStep3.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom))));
            this.pnlStep3.BackColor = System.Drawing.Color.White;
            this.pnlStep3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStep3.Controls.Add(this.chkShowErrors);
            this.pnlStep3.Controls.Add(this.txtLog);
            this.pnlStep3.Controls.Add(this.lblProgressLog);
            this.pnlStep3.Location = new System.Drawing.Point(0, 77);
            this.pnlStep3.Name = "pnlStep3";
            this.pnlStep3.Size = new System.Drawing.Size(448, 230);
            this.pnlStep3.TabIndex = 13;
            // 
            // chkShowErrors
            // 
            this.chkShowErrors.AutoSize = true;
            this.chkShowErrors.Location = new System.Drawing.Point(324, 19);
            this.chkShowErrors.Name = "chkShowErrors";
            this.chkShowErrors.Size = new System.Drawing.Size(98, 17);
            this.chkShowErrors.TabIndex = 2;
            this.chkShowErrors.Text = "chkShowErrors";
            this.chkShowErrors.UseVisualStyleBackColor = true;
            this.chkShowErrors.CheckedChanged += new System.EventHandler(this.chkShowErrors_CheckedChanged);
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(18, 36);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(404, 141);
            this.txtLog.TabIndex = 1;
            this.txtLog.WordWrap = false;
            // 
            // lblProgressLog
            // 
            this.lblProgressLog.AutoSize = true;
            this.lblProgressLog.Location = new System.Drawing.Point(15, 20);
            this.lblProgressLog.Name = "lblProgressLog";
            this.lblProgressLog.Size = new System.Drawing.Size(76, 13);
            this.lblProgressLog.TabIndex = 0;
            this.lblProgressLog.Text = "lblProgressLog";
            // 
            // pnlStep4
            // 
            this.pnlStep4.BackColor = System.Drawing.Color.White;
            this.pnlStep4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStep4.Controls.Add(this.lblFinished);
            this.pnlStep4.Location = new System.Drawing.Point(0, 77);
            this.pnlStep4.Name = "pnlStep4";
            this.pnlStep4.Size = new System.Drawing.Size(448, 228);
            this.pnlStep4.TabIndex = 14;
            // 
            // lblFinished
            // 
            this.lblFinished.AutoSize = true;
            this.lblFinished.Location = new System.Drawing.Point(15, 35);
            this.lblFinished.Name = "lblFinished";
            this.lblFinished.Size = new System.Drawing.Size(56, 13);
            this.lblFinished.TabIndex = 0;
            this.lblFinished.Text = "lblFinished";
            // 
            // barProgress
            // 
            this.barProgress.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.barProgress.BackColor = System.Drawing.Color.White;
            this.barProgress.Location = new System.Drawing.Point(19, 268);
            this.barProgress.Name = "barProgress";
            this.barProgress.Size = new System.Drawing.Size(405, 23);
            this.barProgress.TabIndex = 15;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackgroundImage = global::EVVETIA.Properties.Resources.footer_background;
            this.pnlFooter.Controls.Add(this.btnUninstall);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 307);
            this.pnlFooter.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(448, 49);
            this.pnlFooter.TabIndex = 16;
            // 
            // frmUninstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(448, 356);
            this.Controls.Add(this.pnlStep2);
            this.Controls.Add(this.pnlStep1);
            this.Controls.Add(this.barProgress);
            this.Controls.Add(this.pnlStep4);
            this.Controls.Add(this.pnlStep3);
            this.Controls.Add(this.pnlFooter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUninstall";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormUnistall";
            this.Shown += new System.EventHandler(this.frmUninstall_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUninstall_FormClosed);
            this.Controls.SetChildIndex(this.pnlFooter, 0);
            this.Controls.SetChildIndex(this.pnlStep3, 0);
            this.Controls.SetChildIndex(this.pnlStep4, 0);
            this.Controls.SetChildIndex(this.barProgress, 0);
            this.Controls.SetChildIndex(this.pnlStep1, 0);
            this.Controls.SetChildIndex(this.pnlStep2, 0);
            this.pnlStep1.ResumeLayout(false);
            this.pnlStep1.PerformLayout();
            this.pnlStep2.ResumeLayout(false);
            this.grpAction.ResumeLayout(false);
            this.grpAction.PerformLayout();
            this.pnlStep3.ResumeLayout(false);
            this.pnlStep3.PerformLayout();
            this.pnlStep4.ResumeLayout(false);
            this.pnlStep4.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
        #endregion
    }
}
