using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Input;

using InstallationHelper;

using Microsoft.Win32;

using NUnit.Framework;

using WPFFramework;

using WPFInstaller;

namespace Installer.Tests
{
    /// <summary>
    /// The wizard of the installer window, driven through the commands its step views bind (WPF itself can't run here):
    /// Welcome, licence, Home, custom installation and its run, then Home and the uninstallation of the new instance.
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
        public void CustomInstallationFromWelcome_InstallsInstance_AndUninstallStepRemovesIt()
        {
            var profile = new InstallationProfile(new InstallationPathProvider());
            var window = OpenHome(profile);
            Press(window.StepHome.CustomInstallation, window);
            Assert.That(window.CurrentStep, Is.EqualTo(StepEnum.Custom));

            // Leaving Home cleared the profile to its defaults: the program files lie where they do on this machine (on Windows,
            // the default folder under Program Files)
            profile.SetupInfo.ProgramFilesPath = TestMachine.ProgramFiles;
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

            // The installer started again: from Home to the uninstallation of the new instance
            window = OpenHome(new InstallationProfile(new InstallationPathProvider()));
            Press(window.StepHome.Uninstall, window);
            Assert.That(window.CurrentStep, Is.EqualTo(StepEnum.Uninstall));
            Assert.That(window.StepUninstall.InstanceSelector.Instances.Select(i => i.Path), Does.Contain(webProject));

            WaitForEnd(window.StepUninstall.ProgressLogViewer, window.StepUninstall.Uninstall, window.StepUninstall);

            Assert.That(window.StepUninstall.Uninstall.CanExecute(window.StepUninstall), Is.False, "Uninstall again while it runs.");
            Assert.That(Directory.Exists(webProject), Is.False);
            Assert.That(File.ReadAllText(TestMachine.IISConfig), Does.Not.Contain(webProject));
            Assert.That(window.CanClose, Is.True);
        }
    }
}
