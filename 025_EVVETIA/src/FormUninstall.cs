/*
 * Runs a four-step Windows Forms wizard that confirms, configures and performs the removal of
 * selected web projects. The constructor resolves the selected GUIDs against the project list and
 * shows them. The Next button moves currentStep forward through SetStep, which shows only the
 * panel for that step. Before the run starts, the chosen options are copied into each item's
 * RemoveInfo, and database connection strings are read from web.config when needed. A
 * BackgroundWorker then runs WebProjectRemover.RunSync, while the remover's progress event and the
 * shared log's change event push updates to the progress bar and log box through InvokeHelper.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using CMS.Core;

using InstallationHelper;
using Installer;
using WinAppFoundation;
using WinFormsFramework;

namespace EVVETIA
{
    /// <summary>
    /// Uninstall wizard form.
    /// </summary>
    public partial class FormUninstall : EVVETIASkinForm
    {
        #region "Variables"

        /// <summary>
        /// The wizard starts at ConfirmList. FormUninstall_Shown applies this value through
        /// SetStep, and btnUninstall_Click branches on it.
        /// </summary>
        private UninstallStepEnum currentStep = UninstallStepEnum.ConfirmList;
        private List<WebProjectItem> mProjectsToRemove;
        private WebProjectRemover mWebProjectRemover;
        /// <summary>
        /// Set by the first Cancel press during a run, so that a later press while the remover is
        /// still running shows the stopped message.
        /// </summary>
        private bool cancelPressed;
        private BackgroundWorker mUninstallWorker;

        #endregion


        #region "Properties"

        /// <summary>
        /// List of projects to remove.
        /// </summary>
        public List<WebProjectItem> ProjectsToRemove
        {
            get
            {
                // Creates the list lazily, so the constructor can add to it without a null check,
                // and every caller gets the same instance.
                return mProjectsToRemove ?? (mProjectsToRemove = new List<WebProjectItem>());
            }
        }


        /// <summary>
        /// List of removed projects.
        /// </summary>
        public List<WebProjectItem> RemovedProjects
        {
            get
            {
                // Reading this creates the remover if it does not exist yet, which also subscribes
                // the progress handler.
                return WebProjectRemover.RemovedProjects;
            }
        }


        /// <summary>
        /// Uninstall process background worker.
        /// </summary>
        public BackgroundWorker UninstallWorker
        {
            get
            {
                // The worker and its two handlers are created once, so repeated access never
                // subscribes the handlers twice.
                if (mUninstallWorker == null)
                {
                    mUninstallWorker = new BackgroundWorker();
                    mUninstallWorker.DoWork += UninstallWorker_DoWork;
                    mUninstallWorker.RunWorkerCompleted += UninstallWorker_RunWorkerCompleted;
                }

                return mUninstallWorker;
            }
        }


        /// <summary>
        /// Web project remover.
        /// </summary>
        private WebProjectRemover WebProjectRemover
        {
            get
            {
                if (mWebProjectRemover == null)
                {
                    // The remover writes to the shared current log, and
                    // LogMessages_CollectionChanged mirrors that log into txtLog.
                    mWebProjectRemover = new WebProjectRemover(Log.CurrentLog);
                    mWebProjectRemover.OnWebProjectItemProcessed += WebProjectRemover_OnWebProjectItemProcessed;
                }

                return mWebProjectRemover;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="projects">Projects list</param>
        /// <param name="selected">GUIDs of projects selected for uninstall</param>
        public FormUninstall(WebProjectList projects, IEnumerable<Guid> selected)
        {
            InitializeComponent();

            Localize(header);
            Localize(this);
            Localize(radRemoveAll);
            Localize(radRemoveSelected);
            Localize(chkAppPool);
            Localize(chkDatabase);
            Localize(chkFilesystem);
            Localize(chkRemoveItem);
            // Cancel is labelled close until a run starts. Uninstall relabels it stop, and
            // completion sets it back to close.
            Localize(btnCancel, "general.close");
            // On the first step the button reads next. Leaving ConfirmList re-localizes it with
            // its default key.
            Localize(btnUninstall, "general.next");
            Localize(lblWillBeUninstalled);
            Localize(lblProgressLog);
            Localize(grpAction);
            Localize(lblFinished);

            // Calls the handler directly so the checkboxes' enabled state matches the initial
            // radio choice. Remove all is checked in the designer, so all four checkboxes start
            // disabled.
            radRemoveAll_CheckedChanged(this, EventArgs.Empty);

            txtListToRemove.BackColor = SystemColors.Window;
            txtLog.BackColor = SystemColors.Window;

            // From here on, every change to the shared log collection is reflected in txtLog,
            // including messages written during the run.
            Log.CurrentLog.LogMessages.CollectionChanged += LogMessages_CollectionChanged;

            ProjectList = projects;

            // A GUID that SelectItem does not resolve is skipped silently, and a GUID listed twice
            // adds its item twice.
            foreach (Guid guid in selected)
            {
                var item = ProjectList.SelectItem(guid);

                if (item != null)
                {
                    ProjectsToRemove.Add(item);
                }
            }

            FillBoxWithInstances(txtListToRemove, ProjectsToRemove);
        }

        #endregion


        #region "UI event handlers"

        /// <summary>
        /// Moves the wizard to the next step and starts the uninstallation.
        /// </summary>
        private void btnUninstall_Click(object sender, EventArgs e)
        {
            // Only the first two steps act here. Uninstall disables the button for the later
            // steps.
            switch (currentStep)
            {
                case UninstallStepEnum.ConfirmList:
                    Localize(btnUninstall);
                    SetStep(UninstallStepEnum.UninstallationType);
                    break;

                case UninstallStepEnum.UninstallationType:
                    // A database is removed under Remove all or when the Database box is checked,
                    // and only then do projects without a valid configuration need a decision.
                    if (radRemoveAll.Checked || chkDatabase.Checked)
                    {
                        // Ask for database credentials if required
                        var unconfigured = ProjectsToRemove.Where(p => !p.IsValid).ToList();
                        if (unconfigured.Any())
                        {
                            var form = new FormUninstallConfirm(unconfigured);
                            var result = form.ShowDialog(this);
                            // Cancel returns and leaves the wizard on the type step so the user
                            // can change options. OK marks each invalid project as skipped. Any
                            // other result proceeds without skipping.
                            switch (result)
                            {
                                case DialogResult.Cancel:
                                    return;

                                case DialogResult.OK:
                                    // Skip unconfigured projects for removal
                                    foreach (var p in ProjectsToRemove)
                                    {
                                        if (!p.IsValid)
                                        {
                                            p.RemoveInfo.SkipProject();
                                        }
                                    }
                                    break;
                            }
                        }
                    }

                    // The step is switched before the run so that the log panel is already visible
                    // when the first messages arrive.
                    SetStep(UninstallStepEnum.UninstallationRunning);

                    Uninstall();
                    break;
            }
        }


        /// <summary>
        /// Toggles the controls based on the RemoveAll option.
        /// </summary>
        private void radRemoveAll_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler. The detailed checkboxes are enabled only
            // under Remove selected; under Remove all, Uninstall ignores their values because each
            // flag is ORed with radRemoveAll.Checked.
            chkAppPool.Enabled = radRemoveSelected.Checked;
            chkDatabase.Enabled = radRemoveSelected.Checked;
            chkFilesystem.Enabled = radRemoveSelected.Checked;
            chkRemoveItem.Enabled = radRemoveSelected.Checked;
        }


        /// <summary>
        /// Stops the running uninstallation instead of closing the window.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Notify about installation stop
            if (WebProjectRemover.IsRunning)
            {
                // The first press only requests cancellation. A press while cancelPressed is
                // already set also shows the stopped message.
                if (cancelPressed)
                {
                    MessageBox.Show(GetString("FormUninstall.uninstallstopped"));
                }

                // btnCancel carries DialogResult.Cancel, which would close the form. Resetting it
                // to None keeps the form open while the remover stops. When nothing is running,
                // the button's own result closes the form.
                DialogResult = DialogResult.None;
                cancelPressed = true;
                WebProjectRemover.Cancel();
            }
        }


        /// <summary>
        /// Displays the current step when the form is shown.
        /// </summary>
        private void FormUninstall_Shown(object sender, EventArgs e)
        {
            SetStep(currentStep);
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Sets the current step and respective UI.
        /// </summary>
        /// <param name="step">Uninstall step enum</param>
        private void SetStep(UninstallStepEnum step)
        {
            // Remember the current step
            currentStep = step;

            // Hide all unnecessary panels
            foreach (Control pnl in Controls)
            {
                // Only panels whose names start with pnlStep are affected, so the footer and
                // progress bar keep their visibility. For example, a step whose numeric value is 2
                // shows pnlStep2 and hides pnlStep1, pnlStep3 and pnlStep4.
                if ((pnl is Panel) && (pnl.Name.StartsWith("pnlStep", StringComparison.Ordinal)))
                {
                    pnl.Visible = (pnl.Name == "pnlStep" + (Int32)step);
                }
            }
        }


        /// <summary>
        /// Fills the given box with instances names.
        /// </summary>
        /// <param name="box">TextBox to fill</param>
        /// <param name="projects">Projects to list</param>
        private void FillBoxWithInstances(TextBox box, List<WebProjectItem> projects)
        {
            // Clears the box first, so a null or empty list leaves it blank.
            TextBoxHelper.SetTextToTextBox(box, String.Empty);

            if ((projects != null) && (projects.Count > 0))
            {
                var sb = new StringBuilder();
                foreach (var info in projects)
                {
                    // A project named Site1 at C:\Sites\Site1 yields the line "Site1
                    // (C:\Sites\Site1)". That line is followed, when the project has MVC sites, by
                    // a localized heading and one "- name" line per site.
                    sb.AppendLine(info.Name + " (" + info.Path + ")");

                    // List the MVC site names
                    if (info.MvcSiteNames.Any())
                    {
                        sb.AppendLine(ResHelper.GetString("mvc.site"));
                        foreach (var site in info.MvcSiteNames)
                        {
                            sb.AppendLine("- " + site);
                        }
                    }
                }

                TextBoxHelper.SetTextToTextBox(box, sb.ToString());
            }
        }


        /// <summary>
        /// Uninstalls the instances according to the options.
        /// </summary>
        private void Uninstall()
        {
            // Remove settings
            foreach (var match in ProjectsToRemove)
            {
                // Remove all forces all four flags to true; otherwise each flag follows its
                // checkbox. For example, Remove selected with only Database checked gives RemoveDB
                // true and the other three flags false.
                match.RemoveInfo.RemoveDB = radRemoveAll.Checked || chkDatabase.Checked;
                match.RemoveInfo.RemoveAppPool = radRemoveAll.Checked || chkAppPool.Checked;
                match.RemoveInfo.RemoveFiles = radRemoveAll.Checked || chkFilesystem.Checked;
                match.RemoveInfo.RemoveRecord = radRemoveAll.Checked || chkRemoveItem.Checked;

                // Connection strings are read from web.config only for projects whose database
                // will be removed.
                if (match.RemoveInfo.RemoveDB)
                {
                    SetDatabases(match);
                }
            }

            // The maximum equals the project count, so the remover's ProcessedItems count can be
            // used directly as the bar value.
            barProgress.Maximum = ProjectsToRemove.Count;

            btnUninstall.Enabled = false;
            Localize(btnCancel, "general.stop");
            // Hides the options so they cannot be changed while the worker runs.
            grpAction.Visible = false;

            UninstallWorker.RunWorkerAsync();
        }


        /// <summary>
        /// Sets the databases to remove from the connection strings of the instance's web.config: CMSConnectionString,
        /// and another CMS connection string of a separated database.
        /// </summary>
        /// <param name="project">Project to remove</param>
        private static void SetDatabases(WebProjectItem project)
        {
            string path = new WebProjectInfo(project.Path).WebProjectPath;
            // Any result that compares at or below FailedToLoadWebConfig ends the method early,
            // leaving the RemoveInfo connection fields as they were.
            if (CMSFilesHelper.GetConnectionString(path, out string connectionString, out string dbName) <= CMSFilesHelper.GetConnStringEnum.FailedToLoadWebConfig)
            {
                return;
            }

            var config = new WebConfigManager(CMSFilesHelper.GetPathToWebConfig(path));
            // Picks the first connection string name that starts with CMS, ignoring case, other
            // than exactly CMSConnectionString. For example, from CMSConnectionString and
            // CMSOMConnectionString it picks the second. The exclusion compares case-sensitively.
            string separated = config.GetConnectionStringNames().FirstOrDefault(n => n.StartsWith("CMS", StringComparison.OrdinalIgnoreCase) && (n != "CMSConnectionString"));

            project.RemoveInfo.ConnectionString = connectionString;
            project.RemoveInfo.DBName = dbName;
            // When there is no second CMS connection string, OMConnectionString is set to null.
            project.RemoveInfo.OMConnectionString = (separated != null) ? config.GetConnectionString(separated) : null;
            project.RemoveInfo.OMDBName = Database.GetDBNameFromConnString(project.RemoveInfo.OMConnectionString);
        }

        #endregion


        #region "Events"

        /// <summary>
        /// Web project uninstall finished.
        /// </summary>
        private void WebProjectRemover_OnWebProjectItemProcessed(object sender, EventArgs e)
        {
            // This handler is called during RunSync, which runs on the worker thread, so the bar
            // update is posted through InvokeHelper on barProgress.
            using (var h = new InvokeHelper(barProgress))
            {
                h.InvokeMethod(new MethodInvoker(() =>
                {
                    barProgress.Value = WebProjectRemover.ProcessedItems;
                }));
            }
        }


        /// <summary>
        /// Uninstall process.
        /// </summary>
        private void UninstallWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Processes the whole project list on the worker thread. RunWorkerCompleted fires once
            // this call returns.
            WebProjectRemover.RunSync(ProjectsToRemove);
        }


        /// <summary>
        /// Uninstall process finished.
        /// </summary>
        private void UninstallWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Localize(btnCancel, "general.close");

            // On failure, the form stays on the running step with the log and progress bar
            // visible, so the user can read the log. Only the button label changes.
            if (WebProjectRemover.FailedProjects.Any())
            {
                MessageBox.Show(GetString("FormUninstall.uninstallfailedseelog"), GetString("mess.error"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            SetStep(UninstallStepEnum.UninstallationFinished);

            barProgress.Visible = false;
        }


        /// <summary>
        /// Log changed
        /// </summary>
        private void LogMessages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The log can change on the worker thread, so every text update is posted through
            // InvokeHelper on txtLog. Remove and Move actions are ignored.
            using (var h = new InvokeHelper(txtLog))
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Reset:
                        h.InvokeMethod(new MethodInvoker(() =>
                        {
                            txtLog.Text = String.Empty;
                        }));
                        break;

                    case NotifyCollectionChangedAction.Add:
                        if (e.NewItems != null)
                        {
                            // New messages are placed above the existing text, while a batch keeps
                            // its own order. For example, existing text "A" plus new items B and C
                            // gives B, C, A on separate lines.
                            var newItems = e.NewItems.Cast<LogItem>();
                            var partialLog = String.Join(Environment.NewLine, newItems.Select(i => i.Message));
                            h.InvokeMethod(new MethodInvoker(() =>
                            {
                                txtLog.Text = partialLog + Environment.NewLine + txtLog.Text;
                            }));
                        }
                        break;

                    case NotifyCollectionChangedAction.Replace:
                        // A replacement rebuilds the whole text in the collection's order, not in
                        // the newest-first order that Add builds up.
                        var wholeLog = String.Join(Environment.NewLine, Log.CurrentLog.LogMessages.Select(m => m.Message));
                        h.InvokeMethod(new MethodInvoker(() =>
                        {
                            txtLog.Text = wholeLog;
                        }));
                        break;
                }
            }
        }
        #endregion


        #region "Windows Forms Designer generated code"
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only on an explicit Dispose, then lets
            // the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUninstall));
            this.btnUninstall = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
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
            // header
            // 
            this.header.Size = new System.Drawing.Size(448, 80);
            // 
            // btnUninstall
            // 
            this.btnUninstall.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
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
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(357, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlStep1
            // 
            this.pnlStep1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom));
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
            this.pnlStep2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom));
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
            this.pnlStep3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom));
            this.pnlStep3.BackColor = System.Drawing.Color.White;
            this.pnlStep3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStep3.Controls.Add(this.txtLog);
            this.pnlStep3.Controls.Add(this.lblProgressLog);
            this.pnlStep3.Location = new System.Drawing.Point(0, 77);
            this.pnlStep3.Name = "pnlStep3";
            this.pnlStep3.Size = new System.Drawing.Size(448, 230);
            this.pnlStep3.TabIndex = 13;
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
            this.barProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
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
            // FormUninstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(448, 356);
            this.Controls.Add(this.pnlStep1);
            this.Controls.Add(this.pnlStep2);
            this.Controls.Add(this.barProgress);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlStep4);
            this.Controls.Add(this.pnlStep3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUninstall";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormUninstall";
            this.Shown += new System.EventHandler(this.FormUninstall_Shown);
            this.Controls.SetChildIndex(this.header, 0);
            this.Controls.SetChildIndex(this.pnlStep3, 0);
            this.Controls.SetChildIndex(this.pnlStep4, 0);
            this.Controls.SetChildIndex(this.pnlFooter, 0);
            this.Controls.SetChildIndex(this.barProgress, 0);
            this.Controls.SetChildIndex(this.pnlStep2, 0);
            this.Controls.SetChildIndex(this.pnlStep1, 0);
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
        /// <summary>
        /// Designer-created controls. SetStep finds the step panels by their Name property, so
        /// renaming pnlStep1 to pnlStep4 breaks step switching.
        /// </summary>
        private System.Windows.Forms.Button btnUninstall;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlStep1;
        private System.Windows.Forms.TextBox txtListToRemove;
        private System.Windows.Forms.Label lblWillBeUninstalled;
        private System.Windows.Forms.Panel pnlStep2;
        private System.Windows.Forms.GroupBox grpAction;
        private System.Windows.Forms.RadioButton radRemoveAll;
        private System.Windows.Forms.RadioButton radRemoveSelected;
        private System.Windows.Forms.CheckBox chkAppPool;
        private System.Windows.Forms.CheckBox chkDatabase;
        private System.Windows.Forms.Panel pnlStep3;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Label lblProgressLog;
        private System.Windows.Forms.Panel pnlStep4;
        private System.Windows.Forms.Label lblFinished;
        private System.Windows.Forms.ProgressBar barProgress;
        private System.Windows.Forms.CheckBox chkFilesystem;
        private System.Windows.Forms.CheckBox chkRemoveItem;
        private System.Windows.Forms.Panel pnlFooter;
    }
}
