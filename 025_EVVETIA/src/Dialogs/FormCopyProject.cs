using System;
using System.ComponentModel;
using System.Windows.Forms;

using InstallationHelper;

namespace EVVETIA.Dialogs
{
    public partial class FormCopyProject : EVVETIAForm
    {
        private readonly BackgroundWorker copyWorker = new BackgroundWorker();


        /// <summary>
        /// Initializes a new instance of the <see cref="FormCopyProject" /> class.
        /// </summary>
        /// <param name="from">Source folder.</param>
        /// <param name="to">Destination folder.</param>
        public FormCopyProject(string from, string to)
        {
            InitializeComponent();

            // Required by CancelAsync in FormClosing, which otherwise throws
            // InvalidOperationException.
            copyWorker.WorkerSupportsCancellation = true;
            copyWorker.DoWork += delegate (object sender, DoWorkEventArgs e)
                {
                    // The helper gets the worker and its event args so it can report progress and
                    // check for cancellation.
                    CMSFilesHelper.CopyDirectoryAsync(from, to, (BackgroundWorker)sender, e);
                };

            copyWorker.RunWorkerCompleted += CopyWorker_RunWorkerCompleted;

            // Required by ReportProgress, which otherwise throws InvalidOperationException.
            copyWorker.WorkerReportsProgress = true;
            copyWorker.ProgressChanged += CopyWorker_ProgressChanged;
        }


        /// <summary>
        /// Starts the copy asynchronously.
        /// </summary>
        public void StartCopyingAsync()
        {
            // Throws InvalidOperationException if the copy is already running.
            copyWorker.RunWorkerAsync();
        }


        /// <summary>
        /// Handles the Load event of the FormCopyProject control.
        /// </summary>
        private void FormCopyProject_Load(object sender, EventArgs e)
        {
            Text = GetString("FormCopyProject.title");
        }


        /// <summary>
        /// Handles the FormClosing event of the FormCopyProject control.
        /// </summary>
        private void FormCopyProject_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (copyWorker.IsBusy)
            {
                copyWorker.CancelAsync();
            }
        }


        #region "Background work methods"

        /// <summary>
        /// Handles the ProgressChanged event of the CopyWorker control.
        /// </summary>
        private void CopyWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The bar keeps its default 0–100 range, so the reported percentage must stay within
            // it.
            prgCopy.Value = e.ProgressPercentage;
        }


        /// <summary>
        /// Handles the RunWorkerCompleted event of the CopyWorker control.
        /// </summary>
        private void CopyWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled copy means the window is already closing, so no message is shown.
            if (!e.Cancelled)
            {
                if (e.Error != null)
                {
                    // Show error message
                    MessageBox.Show(ResHelper.GetString("FormCopyProject.erroroccured", e.Error.Message), ResHelper.GetString("general.error"), MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show(ResHelper.GetString("FormCopyProject.succeeded"), MainForm.Text, MessageBoxButtons.OK);
                }
            }


            // Closes the dialog after success, error or cancellation.
            Close();
        }

        #endregion
    }
}
