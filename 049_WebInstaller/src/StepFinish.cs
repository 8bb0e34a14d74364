/*
 * Drives the installer's last page. When the control loads, it fills labels and links according to
 * the install target and project type, and sets progress to 100. When the step runs, it warns if
 * the local web service is stopped or its state is unknown. Link handlers open a bundled PDF guide
 * through the file's association, or launch the installed site or solution. Browser launching uses
 * GetDefaultBrowser, which reads the HTTP open command from the registry, and RunBrowser, which
 * starts that executable with the URL or falls back to the shell when no path is known.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Threading;

using InstallationHelper;
using CMS.WinServiceEngine.Loader;

using CMS.IO;


namespace WebInstaller
{
    /// <summary>
    /// Represents step in ASP.NET web installer for finish page.
    /// </summary>
    public partial class StepFinish : AbstractStep
    {
        #region "Constants"

        /// <summary>
        /// URL to tutorial.
        /// </summary>
        private const string URL_TO_TUTORIAL = "http://www.cmsvendor.example/CMS6Redirect-WebInstallerOpenWebsite";

        #endregion


        #region "Variables"

        protected string portNumber;

        #endregion
        
        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public StepFinish()
        {
            InitializeComponent();
        }

        #endregion


        #region "Methods override"

        /// <summary>
        /// Step label. Displayed like step title in Installer.
        /// </summary>
        public override string StepLabel
        {
            get
            {
                // Text comes from the resource table, so changing the wording means editing the
                // resource key, not this code.
                return ResHelper.GetString("StepFinish.Label");
            }
        }

        /// <summary>
        /// Step description. Displayed like step description in Installer.
        /// </summary>
        public override string StepDescription
        {
            get
            {
                return ResHelper.GetString("StepFinish.Description");
            }
        }

        /// <summary>
        /// Method called when step is activated.
        /// </summary>
        public override bool RunStep()
        {
            // Load values
            TargetLocationEnum location = Installer.Target;

            // Display task status
            {
                // The service check applies only to the LocalIIS target; other targets show no
                // warning here.
                if (location == TargetLocationEnum.LocalIIS)
                {
                    IISHelper.W3ServiceStatus status = IISHelper.CheckW3ServiceRunning();
                    // Stopped and Unknown each get their own warning text; any other status shows
                    // nothing.
                    if (status == IISHelper.W3ServiceStatus.Stopped)
                    {
                        System.Windows.Forms.MessageBox.Show(this, GetString("stepfinish.w3servicenotrunning"),
                            GetString("mess.warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (status == IISHelper.W3ServiceStatus.Unknown)
                    {
                        System.Windows.Forms.MessageBox.Show(this, GetString("stepfinish.w3servicestatusunknown"),
                            GetString("mess.warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }

            // Always returns true, so the warnings only inform the user and never stop the wizard
            // from reaching this page.
            return true;
        }

        /// <summary>
        /// Method called when step is finished.
        /// </summary>
        public override bool FinishStep()
        {
            // Nothing is left to validate on the last page, so finishing always succeeds.
            return true;
        }

        #endregion


        /// <summary>
        /// Load control.
        /// </summary>
        private void StepFinish_Load(object sender, EventArgs e)
        {
            // When an existing installation was modified, there is no new location or link to
            // show, so the per-target setup below is skipped entirely.
            if (Installer.ModifyCurrentInstallation)
            {
                // Hide other controls
                foreach (Control ctrl in pnlStep.Controls)
                {
                    // Only direct children of pnlStep are hidden: the note, tutorial and web-site
                    // panels and the location label. Their nested controls stay as they are but
                    // are not shown, because their parents are hidden.
                    ctrl.Visible = false;
                }
                // Show 'Modified' information
                this.lblInfo.Text = ResHelper.GetString("StepFinish.lblInfoModify");
                // lblInfo was hidden by the loop above and must be made visible again, since it is
                // itself a child of pnlStep.
                this.lblInfo.Visible = true;
            }
            else
            {
                // Localization
                TargetLocationEnum target = Installer.Target;
                switch (target)
                {
                    case TargetLocationEnum.LocalIIS:
                        // Physical installation
                        lnkWebSite.Visible = true;
                        lblWebSite.Visible = true;
                        lblLocation.Visible = true;

                        lblLocation.Text = Installer.TargetDirectory;
                        lblWebSite.Text = ResHelper.GetString("StepFinish.lnkWebSite");
                        lblInfo.Text = ResHelper.GetString("StepFinish.lblInfo");

                        // For a local IIS install, the link shows the site URL that
                        // lnkWebSite_LinkClicked later opens.
                        lnkWebSite.Text = Installer.URLtoSite;
                        break;

                    case TargetLocationEnum.VisualStudio:
                        // Physical installation
                        lnkWebSite.Visible = true;
                        lblWebSite.Visible = true;
                        lblLocation.Visible = true;

                        lblLocation.Text = Installer.TargetDirectory;
                        lblWebSite.Text = ResHelper.GetString("StepFinish.lnkWebSite");
                        lblInfo.Text = ResHelper.GetString("StepFinish.lblInfo");

                        // For a solution install, the link shows the solution file path:
                        // TargetDirectory joined with TargetSolutionFile. The click handler starts
                        // this same path.
                        lnkWebSite.Text = DirectoryHelper.CombinePath(Installer.TargetDirectory, Installer.TargetSolutionFile);
                        break;

                    case TargetLocationEnum.Remote:
                        // Remote installation
                        lnkWebSite.Visible = false;
                        lblWebSite.Visible = true;
                        lblLocation.Visible = true;
                        // A remote install has no clickable link and no tutorial panel; the note
                        // panel replaces them.
                        pnlTutorial.Visible = false;
                        pnlNote.Visible = true;

                        lblLocation.Text = Installer.TargetDirectory;
                        lblWebSite.Text = ResHelper.GetString("StepFinish.lnkWebSiteRemote");
                        lblInfo.Text = ResHelper.GetString("StepFinish.lblInfoRemote");
                        lblNote.Text = ResHelper.GetString("StepFinish.lblNote");
                        break;
                }

                lnkTutorial.Text = ResHelper.GetString("StepFinish.lnkTutorial");

                // This check runs after the target switch on purpose. For WindowsAzure projects it
                // overrides the lblWebSite text and note visibility set there, whatever the
                // target.
                if (Installer.ProjectType == ProjectTypeEnum.WindowsAzure)
                {
                    pnlAzureGuide.Visible = true;
                    // The note panel is shown only as a container for the guide link; its own note
                    // text is hidden.
                    lblNote.Visible = false;
                    pnlNote.Visible = true;
                    lnkAzureGuide.Text = ResHelper.GetString("stepfinish.lnkazureguide");
                    lblWebSite.Text = ResHelper.GetString("stepfinish.lnkwebsiteazure");

                }
            }

            // Progress to 100%
            Installer.ProgressLog.SetProgress(100);
        }

        /// <summary>
        /// Tutorial link clicked.
        /// </summary>
        private void lnkTutorial_Click(object sender, EventArgs e)
        {
            // The PDF is looked up beside the startup folder, not inside it. For a startup path
            // C:\Setup\Bin, the file is C:\Setup\Documentation\ plus the file name.
            string file = Path.GetDirectoryName(Application.StartupPath) + "\\Documentation\\KenticoCMS_Tutorial.pdf";
            // Open pdf
            if (File.Exists(file))
            {
                try
                {
                    // Starting a document path opens it through its file association, so a missing
                    // PDF viewer shows up as the exception handled below.
                    Process.Start(file);
                }
                catch (Exception)
                {
                    MessageBox.Show(ResHelper.GetString("Installer.ErrorFileAssociation"), ResHelper.GetString("Installer.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(ResHelper.GetString("Installer.ErrorTutorialFile"), ResHelper.GetString("Installer.ErrorTutorialFileCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Tries to open url and reports success instead of throwing. With no browser path it hands
        /// the URL to the shell; otherwise it starts the given executable with the URL as a quoted
        /// argument. Any exception from starting the process gives false.
        /// </summary>
        private bool RunBrowser(string pathToBrowser, string url)
        {
            if (string.IsNullOrEmpty(pathToBrowser))
            {
                try
                {
                    System.Diagnostics.Process.Start(url);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                try
                {
                    string arguments = null;
                    // An executable path containing iexplore.exe (in any case) gets a -new switch
                    // ahead of the URL; any other browser receives only the quoted URL.
                    if (pathToBrowser.IndexOf("iexplore.exe", StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        arguments = String.Format("-new \"{0}\"", url);
                    }
                    else
                    {
                        arguments = String.Format("\"{0}\"", url);
                    }
                    new Process
                    {
                        StartInfo =
                        {
                            FileName = pathToBrowser,
                            Arguments = arguments
                        }
                    }.Start();
                    return true;
                }
                catch
                {
                    // The caller decides on a fallback, typically a second call with a null path
                    // so that the shell picks a handler.
                    return false;
                }
            }
        }

        /// <summary>
        /// Web site link clicked.
        /// </summary>
        private void lnkWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Get the default browser
            string defaultBrowser = GetDefaultBrowser();

            // Try to open tutorial in the default browser
            bool tutorialOpened = RunBrowser(defaultBrowser, URL_TO_TUTORIAL);

            // If not succeeded try to use any available browser for tutorial
            if (!tutorialOpened && !String.IsNullOrEmpty(defaultBrowser))
            {
                // The retry is needed only if the first try used a registry browser path; with no
                // path, the first try already went through the shell.
                RunBrowser(null, URL_TO_TUTORIAL);
            }

            // A short pause between the two launches, so the tutorial and the site start as
            // separate requests rather than racing each other.
            Thread.Sleep(100);

            // Open the web site
            switch (Installer.Target)
            {
                // Only LocalIIS and VisualStudio targets open anything; Remote and other targets
                // stop after the tutorial.
                case TargetLocationEnum.LocalIIS:
                    try
                    {
                        // Try to open the web site in the default browser
                        bool siteOpened = RunBrowser(defaultBrowser, Installer.URLtoSite);

                        // If failed to open the web site use any available browser
                        if (!siteOpened && !RunBrowser(null, Installer.URLtoSite))
                        {
                            // Throwing here sends both failed attempts into the same catch block
                            // that shows the manual-copy message.
                            throw new Exception();
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Error opening the web site, please copy the address to " +
                                        "the browser manually to run the web site.");
                    }

                    break;

                // The solution file is started through its file association, which opens the
                // development environment registered for it.
                case TargetLocationEnum.VisualStudio:
                    try
                    {
                        Process.Start(DirectoryHelper.CombinePath(Installer.TargetDirectory, Installer.TargetSolutionFile));
                    }
                    catch
                    {
                        MessageBox.Show("Error opening the project in Visual Studio, please check the Visual Studio installation.");
                    }

                    break;
            }
        }


        /// <summary>
        /// Open Azure deployment guide.
        /// </summary>
        private void lnkAzureGuide_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same lookup as the tutorial link: a Documentation folder beside the startup folder.
            // It reuses the tutorial's missing-file messages.
            string file = Path.GetDirectoryName(Application.StartupPath) + "\\Documentation\\KenticoCMS_AzureGuide.pdf";
            // Open pdf
            if (File.Exists(file))
            {
                try
                {
                    Process.Start(file);
                }
                catch (Exception)
                {
                    MessageBox.Show(ResHelper.GetString("Installer.ErrorFileAssociation"), ResHelper.GetString("Installer.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(ResHelper.GetString("Installer.ErrorTutorialFile"), ResHelper.GetString("Installer.ErrorTutorialFileCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Returns default browser.
        /// </summary>
        private string GetDefaultBrowser()
        {
            // Returns the default browser's executable path in lower case, or null if none is
            // found or reading fails. RunBrowser treats null as a request to use the shell.
            string path = null;
            RegistryKey key = null;
            try
            {
                const string subKey = @"SOFTWARE\Classes\HTTP\shell\open\command";
                try
                {
                    // The per-user HTTP handler is read first, so a user's own choice takes
                    // priority over the machine-wide one.
                    key = Registry.CurrentUser.OpenSubKey(subKey, false);
                }
                catch
                {
                }

                // Falls back to the machine-wide handler only when the per-user key is absent or
                // cannot be opened.
                if (key == null)
                {
                    try
                    {
                        key = Registry.LocalMachine.OpenSubKey(subKey, false);
                    }
                    catch
                    {
                    }
                }

                if (key != null)
                {
                    // Get path
                    path = key.GetValue(null).ToString().ToLower().Replace("\"", "");
                    // Quotes are already removed, so arguments after the executable are cut at the
                    // last .exe. For example, "c:\browsers\b.exe" -url "%1" becomes
                    // c:\browsers\b.exe -url %1, then c:\browsers\b.exe. A missing default value
                    // throws, and the catch below returns null.
                    if (!path.EndsWith("exe"))
                    {
                        // remove path arguments
                        path = path.Substring(0, path.LastIndexOf(".exe") + 4);
                    }
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                // The key is closed on every path, including the early null return from the catch.
                if (key != null)
                {
                    key.Close();
                }
            }
            return path;
        }
    }
}
