using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Input;

using InstallationHelper;

using Microsoft.Win32;

using NUnit.Framework;

using WinAppFoundation;

using WPFFramework;

using WPFInstaller;

namespace Installer.Tests
{
    /// <summary>
    /// The wizard of the installer window, driven through the commands its step views bind (WPF itself can't run here):
    /// Welcome, licence, Home, custom installation and its run, then Home and the modification of the new instance with its
    /// services, then Home and its uninstallation beside another instance; each time with the profile the bootstrapper makes.
    /// </summary>
    [TestFixture]
    public class InstallerWizardTests
    {
        [OneTimeSetUp]
        public void StartBootStrapper()
        {
            // The program files are registered where their installer puts them
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallationConfiguration.InstallationPathRegistryKey))
            {
                key.SetValue("InstallationPath", TestMachine.ProgramFiles);
            }

            // The bootstrapper sets up the resource strings and the CMS application before it opens the window
            TestMachine.RunBootStrapper("/?");
        }


        /// <summary>
        /// Presses a button: the command runs only if it can execute with the button's parameter.
        /// </summary>
        private static void Press(ICommand command, object parameter)
        {
            Assert.That(command.CanExecute(parameter), Is.True, "The button is disabled.");
            command.Execute(parameter);
        }


        /// <summary>
        /// Waits until the progress viewer reports the end of the action.
        /// </summary>
        private static void WaitForEnd(ProgressLogViewerViewModel progressLogViewer, ICommand start, object parameter)
        {
            using (var ended = new ManualResetEventSlim())
            {
                progressLogViewer.ProgressViewer.ProgressCompleted += (sender, e) => ended.Set();
                Press(start, parameter);
                Assert.That(ended.Wait(60000), Is.True, "The action did not end.");
            }
        }


        /// <summary>
        /// Starts the window at Welcome, as the bootstrapper does, and goes on through the licence to Home.
        /// </summary>
        private static InstallerWindowViewModel OpenHome(InstallationProfile profile)
        {
            var window = new InstallerWindowViewModel(profile, new global::Installer.InstallationManager(profile), false);
            Assert.That(window.CurrentStep, Is.EqualTo(StepEnum.Welcome));

            Press(window.StepWelcome.Next, window);
            Assert.That(window.CurrentStep, Is.EqualTo(StepEnum.LicenseAgreement));
            Assert.That(window.StepLicenseAgreement.Next.CanExecute(window), Is.False, "Next before the licence terms are agreed.");
            window.AgreeWithLicenseTerms = true;
            Press(window.StepLicenseAgreement.Next, window);
            Assert.That(window.CurrentStep, Is.EqualTo(StepEnum.Home));

            return window;
        }


        [Test]
        public void ClosingTheWindowAgainWhileItsDialogAsks_IsHeldBack()
        {
            var window = OpenHome(new InstallationProfile(new InstallationPathProvider()));
            var closing = new CancelEventArgs();
            window.OnClosing(window, closing);
            Assert.That(closing.Cancel && (window.Dialog != null), Is.True, "No confirmation was asked.");

            closing = new CancelEventArgs();
            window.OnClosing(window, closing);
            Assert.That(closing.Cancel, Is.True, "The window closed while its dialog asks.");
        }


        [Test]
        public void CustomInstallationFromWelcome_InstallsInstance_ModifyStepModifiesIt_AndUninstallStepRemovesIt()
        {
            var profile = new InstallationProfile(new InstallationPathProvider());
            var window = OpenHome(profile);
            Press(window.StepHome.CustomInstallation, window);
            Assert.That(window.CurrentStep, Is.EqualTo(StepEnum.Custom));

            var custom = window.StepCustomInstallation;
            custom.WebSiteSelector.Value = "Default Web Site";
            string target = Path.Combine(TestMachine.Root, "sites", "Wizard");
            custom.TargetFolderSelector.Value = target;

            WaitForEnd(window.StepInstallation.ProgressLogViewer, custom.Installation, window);

            Assert.That(window.CurrentStep, Is.EqualTo(StepEnum.Installation));
            Assert.That(window.StepInstallation.InstallationSuccessful, Is.True, string.Join("\n", window.StepInstallation.ProgressLogViewer.MessageLog.LogMessages.Select(m => m.Message)));
            string webProject = Path.Combine(target, "CMS");
            Assert.That(File.Exists(Path.Combine(webProject, "Default.aspx")), Is.True);
            Assert.That(File.ReadAllText(TestMachine.IISConfig), Does.Contain("physicalPath=\"" + webProject + "\""));
            string listPath = CMSFilesHelper.GetInstancesListPath(TestMachine.ProgramFiles);
            Assert.That(new WebProjectList(listPath).Items.Count(i => i.Path == webProject), Is.EqualTo(1));

            // The installer started again, with the program files that the engine detected: from Home to the modification of the
            // new instance
            profile = new InstallationProfile(new InstallationPathProvider());
            profile.SetupInfo.ProgramFilesInstalled = true;
            profile.ComponentProvider.InstallationCatalog = Path.Combine(TestMachine.Root, "InstallationCatalog.xml");
            File.WriteAllText(profile.ComponentProvider.InstallationCatalog, "<Catalog><Modules><Module CodeName=\"Forums\" Selected=\"true\" /></Modules></Catalog>");
            window = OpenHome(profile);

            // Leaving Home clears the profile but keeps the detected program files
            Press(window.StepHome.CustomInstallation, window);
            Press(window.StepCustomInstallation.Cancel, window);
            Assert.That(window.StepHome.ModificationAvailable, Is.True);
            Press(window.StepHome.Modify, window);
            Assert.That(window.CurrentStep, Is.EqualTo(StepEnum.Modify));
            Assert.That(window.StepModify.Next.CanExecute(window), Is.False, "Next before an instance is chosen.");
            window.StepModify.SelectedInstance = window.StepModify.InstanceSelector.Instances.Single(i => i.Path == webProject);
            Press(window.StepModify.Next, window);
            Assert.That(window.CurrentStep, Is.EqualTo(StepEnum.ModifyComponents));

            // ModifyComponents binds the components of the custom installation's components tab
            window.StepCustomInstallation.InstallServicesForScheduler = true;
            WaitForEnd(window.StepInstallation.ProgressLogViewer, window.StepModifyComponents.Installation, window);

            var log = window.StepInstallation.ProgressLogViewer.MessageLog.LogMessages;
            Assert.That(window.StepInstallation.InstallationSuccessful, Is.True, string.Join("\n", log.Select(m => m.Message)));
            Assert.That(log.Where(m => m.Type == EventTypeEnum.Error), Is.Empty);
            Assert.That(profile.SetupInfo.ModifyInstallation && profile.SetupInfo.IncludeWinServices, Is.True);
            Assert.That(profile.IISInfo.WebProjectDirectory, Is.EqualTo(webProject));
            Assert.That(File.ReadAllText(profile.ComponentProvider.InstallationCatalog), Does.Contain("Selected=\"false\""), "The catalog was not updated from the profile.");
            Assert.That(window.StepInstallation.ShowAdminURL, Is.False, "The site runs after a modification.");
            Assert.That(File.ReadAllText(TestMachine.IISConfig).Split(new[] { "physicalPath=\"" + webProject + "\"" }, System.StringSplitOptions.None), Has.Length.EqualTo(2));
            Assert.That(new WebProjectList(listPath).Items.Count(i => i.Path == webProject), Is.EqualTo(1));
            string service = Path.Combine(TestMachine.ServicesDir, ServicesHelper.LoadCMSServices(webProject)["Scheduler.exe"]);
            Assert.That(File.Exists(service), Is.True, "The scheduler's service was not installed.");

            // Another instance, and the installer started again: from Home to the uninstallation of the new instance alone
            string kept = Path.Combine(TestMachine.Root, "sites", "Kept", "CMS");
            TestMachine.RunBootStrapper("-s", TestMachine.WriteProfile("kept", "<Setup ProgramFilesPath=\"" + TestMachine.ProgramFiles + "\" RegisterToIIS=\"true\" />"
                + "<IIS Website=\"Default Web Site\" TargetFolder=\"" + Path.GetDirectoryName(kept) + "\" />"));
            window = OpenHome(new InstallationProfile(new InstallationPathProvider()));
            Press(window.StepHome.Uninstall, window);
            Assert.That(window.CurrentStep, Is.EqualTo(StepEnum.Uninstall));
            Assert.That(window.StepUninstall.Uninstall.CanExecute(window.StepUninstall), Is.False, "Uninstall with nothing chosen.");
            window.StepUninstall.SelectedInstances = window.StepUninstall.InstanceSelector.Instances.Where(i => i.Path == webProject).ToList();

            WaitForEnd(window.StepUninstall.ProgressLogViewer, window.StepUninstall.Uninstall, window.StepUninstall);

            Assert.That(window.StepUninstall.Uninstall.CanExecute(window.StepUninstall), Is.False, "Uninstall again while it runs.");
            Assert.That(Directory.Exists(webProject) || File.Exists(service), Is.False);
            Assert.That(File.ReadAllText(TestMachine.IISConfig), Does.Not.Contain(webProject));
            Assert.That(new WebProjectList(listPath).Items.Any(i => i.Path == webProject), Is.False);
            Assert.That(new WebProjectList(listPath).Items.Any(i => i.Path == kept) && Directory.Exists(kept), Is.True, "The other instance was removed.");
            Assert.That(File.ReadAllText(TestMachine.IISConfig), Does.Contain(kept));
            Assert.That(window.CanClose, Is.True);

            // The cancel button of the removal's progress asks the window to cancel
            var progress = window.StepUninstall.ProgressLogViewer.ProgressViewer;
            Press(progress.CancelCommand, progress.CancelParameter);
            Assert.That(window.Dialog, Is.Not.Null);
        }
    }
}
