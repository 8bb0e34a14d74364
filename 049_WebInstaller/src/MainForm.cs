using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using WinInstallerHelper;

namespace WebInstaller
{
    /// <summary>
    /// Wizard window: a header with the step's label and description, the current step, and the
    /// Back, Next and Cancel buttons. The steps follow their NextStep/NextSteps; the installation
    /// runs when the wizard moves on to the finish step.
    /// </summary>
    public class MainForm : Form, InstallerUserInterface
    {
        #region "Variables"

        /// <summary>
        /// The Next button; steps disable and enable it while they check their input.
        /// </summary>
        public static Button ButtonNext;

        private Button btnBack;
        private Button btnCancel;
        private Label lblTitle;
        private Label lblDescription;
        private Panel pnlHeader;
        private Panel pnlStep;
        private Panel pnlButtons;

        private readonly Stack<AbstractStep> mHistory = new Stack<AbstractStep>();
        private readonly ProgressLogWindow mProgressWindow = new ProgressLogWindow();
        private readonly AbstractStep mFirstStep;
        private readonly StepFinish mFinishStep = new StepFinish();

        #endregion


        #region "Properties"

        /// <summary>
        /// Installation settings and engine.
        /// </summary>
        public Installer Installer { get; private set; }


        /// <summary>
        /// The step shown.
        /// </summary>
        public AbstractStep CurrentStep { get; private set; }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Creates the wizard for a new installation into local IIS.
        /// </summary>
        public MainForm()
            : this(new Installer())
        {
        }


        /// <summary>
        /// Creates the wizard for the installer's target (Installer.Target).
        /// </summary>
        public MainForm(Installer installer)
        {
            Installer = installer;
            Installer.ProgressLog = new ProgressLogWrapper(this, mProgressWindow);
            InitializeComponent();

            // Steps and their order: install type, then components (custom only), then the target
            // folder of the location, then finish. Modifying an installation starts at its folder.
            StepInstallType stepInstallType = new StepInstallType();
            StepSelectComponents stepSelectComponents = new StepSelectComponents();
            StepModifyFolder stepModifyFolder = new StepModifyFolder();
            StepModify stepModify = new StepModify();

            Hashtable locationSteps = new Hashtable();
            locationSteps[TargetLocationEnum.LocalIIS] = new StepIIS();
            locationSteps[TargetLocationEnum.VisualStudio] = new StepStudio();
            locationSteps[TargetLocationEnum.Remote] = new StepRemote();
            AbstractStep folderStep = (AbstractStep)locationSteps[Installer.Target] ?? (AbstractStep)locationSteps[TargetLocationEnum.LocalIIS];

            stepInstallType.NextSteps[TargetLocationEnum.FullInstall] = folderStep;
            stepInstallType.NextSteps[TargetLocationEnum.CustomInstall] = stepSelectComponents;
            stepSelectComponents.NextStep = folderStep;
            folderStep.NextStep = mFinishStep;
            stepModifyFolder.NextStep = stepModify;
            stepModify.NextStep = mFinishStep;

            Installer.ModifyCurrentInstallation = (Installer.Target == TargetLocationEnum.ModifyInstallation);
            mFirstStep = Installer.ModifyCurrentInstallation ? (AbstractStep)stepModifyFolder : stepInstallType;

            foreach (AbstractStep step in new AbstractStep[] { stepInstallType, stepSelectComponents, folderStep, stepModifyFolder, stepModify, mFinishStep })
            {
                step.Installer = Installer;
                step.Visible = false;
                step.Dock = DockStyle.Fill;
                step.LoadStrings();
                pnlStep.Controls.Add(step);
            }
        }

        #endregion


        #region "Wizard"

        /// <summary>
        /// Shows the step and runs it.
        /// </summary>
        private void ShowStep(AbstractStep step)
        {
            if (CurrentStep != null)
            {
                CurrentStep.Visible = false;
            }

            CurrentStep = step;
            lblTitle.Text = step.StepLabel;
            lblDescription.Text = step.StepDescription;
            step.Visible = true;

            bool finish = (step == mFinishStep);
            btnBack.Enabled = !finish && (mHistory.Count > 0);
            btnCancel.Enabled = !finish;
            ButtonNext.Text = ResHelper.GetString(finish ? "main.btnclose" : "main.btnnext");

            try
            {
                step.RunStep();
            }
            catch (Exception ex)
            {
                // A step that cannot run is reported
                // and stays shown
                MessageBox.Show(this, ex.Message, step.StepLabel, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Finishes the current step and goes on to its next step; moving on to the finish step runs
        /// the installation first.
        /// </summary>
        private async void btnNext_Click(object sender, EventArgs e)
        {
            if (CurrentStep == mFinishStep)
            {
                Close();
                return;
            }

            ButtonNext.Enabled = false;
            bool finished = CurrentStep.FinishStep();
            ButtonNext.Enabled = true;
            AbstractStep next = CurrentStep.NextStep;
            if (!finished || (next == null))
            {
                return;
            }

            if (next == mFinishStep)
            {
                btnBack.Enabled = btnCancel.Enabled = ButtonNext.Enabled = false;
                mProgressWindow.Text = ResHelper.GetString("main.windowcaption");
                mProgressWindow.Show(this);
                bool installed = await Task.Run(() => Installer.ModifyCurrentInstallation ? Installer.Uninstall(this) : Installer.Install(this));
                ButtonNext.Enabled = btnCancel.Enabled = true;
                if (!installed)
                {
                    btnBack.Enabled = true;
                    MessageBox.Show(this, ResHelper.GetString("installer.failed"), ResHelper.GetString("mess.error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                mProgressWindow.Hide();
            }

            mHistory.Push(CurrentStep);
            ShowStep(next);
        }


        private void btnBack_Click(object sender, EventArgs e)
        {
            if (mHistory.Count > 0)
            {
                ShowStep(mHistory.Pop());
            }
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, ResHelper.GetString("main.confirmclose"), ResHelper.GetString("main.confirmclose.caption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Close();
            }
        }


        /// <summary>
        /// Asks the user to confirm the web server changes (on the window's thread).
        /// </summary>
        public bool ConfirmIISChanges(ArrayList changes)
        {
            Func<bool> ask = () =>
            {
                using (StepIISConfirm confirm = new StepIISConfirm(changes))
                {
                    return confirm.ShowDialog(this) == DialogResult.OK;
                }
            };
            return InvokeRequired ? (bool)Invoke(ask) : ask();
        }


        private void MainForm_Load(object sender, EventArgs e)
        {
            ShowStep(mFirstStep);
        }

        #endregion


        #region "Layout"

        private void InitializeComponent()
        {
            lblTitle = new Label { Location = new Point(15, 10), AutoSize = true, Font = new Font(Font.FontFamily, 11F, FontStyle.Bold) };
            lblDescription = new Label { Location = new Point(30, 35), Size = new Size(560, 30) };
            pnlHeader = new Panel { Dock = DockStyle.Top, Height = 70, BackColor = Color.White };
            pnlHeader.Controls.AddRange(new Control[] { lblTitle, lblDescription });

            pnlStep = new Panel { Dock = DockStyle.Fill };

            ButtonNext = new Button { Name = "btnNext", Text = ResHelper.GetString("main.btnnext"), Size = new Size(75, 23), Location = new Point(420, 12) };
            btnBack = new Button { Name = "btnBack", Text = ResHelper.GetString("main.btnback"), Size = new Size(75, 23), Location = new Point(340, 12) };
            btnCancel = new Button { Name = "btnCancel", Text = ResHelper.GetString("main.btncancel"), Size = new Size(75, 23), Location = new Point(510, 12) };
            ButtonNext.Click += btnNext_Click;
            btnBack.Click += btnBack_Click;
            btnCancel.Click += btnCancel_Click;
            pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 47 };
            pnlButtons.Controls.AddRange(new Control[] { btnBack, ButtonNext, btnCancel });

            Controls.Add(pnlStep);
            Controls.Add(pnlHeader);
            Controls.Add(pnlButtons);
            AcceptButton = ButtonNext;
            ClientSize = new Size(596, 476);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = ResHelper.GetString("main.windowcaption");
            Load += MainForm_Load;
        }

        #endregion
    }
}
