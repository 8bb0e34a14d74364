using System;
using System.IO;
using System.Linq;
using System.Threading;

using InstallationHelper;

using NUnit.Framework;

using WPFInstaller;

namespace Installer.Tests
{
    /// <summary>
    /// The console path of the bootstrapper application: silent install from a profile, refused profiles, help, and the uninstallation of the installed instance.
    /// </summary>
    [TestFixture]
    public class SilentInstallTests
    {
        private static string SiteProfile(string siteName, string extra = "")
        {
            return "<Setup ProgramFilesPath=\"" + TestMachine.ProgramFiles + "\" RegisterToIIS=\"true\" />"
                + "<IIS Website=\"Default Web Site\" TargetFolder=\"" + Path.Combine(TestMachine.Root, "sites", siteName) + "\" />" + extra;
        }


        [Test]
        public void SilentInstall_CopiesWebProject_RegistersIISApplicationAndInstance_AndUninstallRemovesThem()
        {
            string output = TestMachine.RunBootStrapper("-s", TestMachine.WriteProfile("install", SiteProfile("Site1")));

            string webProject = Path.Combine(TestMachine.Root, "sites", "Site1", "CMS");
            Assert.That(output, Does.Contain("Application installed successfully."));
            Assert.That(Environment.ExitCode, Is.EqualTo(0));
            Assert.That(File.Exists(Path.Combine(webProject, "Default.aspx")), Is.True);
            string iisConfig = File.ReadAllText(TestMachine.IISConfig);
            Assert.That(iisConfig, Does.Contain("<application path=\"/Site1\" applicationPool=\"Kentico_Site1\">"));
            Assert.That(iisConfig, Does.Contain("physicalPath=\"" + webProject + "\""));
            string listPath = CMSFilesHelper.GetInstancesListPath(TestMachine.ProgramFiles);
            WebProjectItem instance = new WebProjectList(listPath).Items.Single(i => i.Name == "Site1");
            Assert.That(instance.Path, Is.EqualTo(webProject));
            Assert.That(instance.URL, Is.EqualTo("http://localhost/Site1"));
            Assert.That(instance.Version.MainVersion, Is.EqualTo("12.0"));
            Assert.That(output, Does.Not.Contain("Installing services."));
            Assert.That(File.Exists(Path.Combine(TestMachine.ServicesDir, ServicesHelper.LoadCMSServices(webProject)["Scheduler.exe"])), Is.False);

            // The uninstallation of the instance, as the wizard's uninstall step starts it
            instance.RemoveInfo.RemoveFiles = instance.RemoveInfo.RemoveAppPool = instance.RemoveInfo.RemoveRecord = true;
            var profile = new InstallationProfile();
            profile.SetupInfo.ProgramFilesPath = TestMachine.ProgramFiles;
            var manager = new InstallationManager(profile);
            manager.PerformUninstallAsync(new[] { instance }, false);
            while (manager.IsBusy)
            {
                Thread.Sleep(50);
            }

            Assert.That(Directory.Exists(webProject), Is.False);
            Assert.That(File.ReadAllText(TestMachine.IISConfig), Does.Not.Contain("/Site1"));
            Assert.That(new WebProjectList(listPath).Items.Any(i => i.Name == "Site1"), Is.False);
        }


        [Test]
        public void SilentInstallWithWinServices_InstallsTheServicesOfTheInstanceUnderItsApplicationGuid()
        {
            string output = TestMachine.RunBootStrapper("-s", TestMachine.WriteProfile("services", SiteProfile("Services").Replace("RegisterToIIS=\"true\"", "RegisterToIIS=\"true\" IncludeWinServices=\"true\"")));

            string webProject = Path.Combine(TestMachine.Root, "sites", "Services", "CMS");
            string service = ServicesHelper.LoadCMSServices(webProject)["Scheduler.exe"];
            Assert.That(output, Does.Contain("Installing services."));
            Assert.That(Environment.ExitCode, Is.EqualTo(0), output);
            Assert.That(service, Does.Not.EndWith(Guid.Empty.ToString("N")));
            Assert.That(File.ReadAllText(Path.Combine(TestMachine.ServicesDir, service)), Does.Contain("BINPATH=" + Path.Combine(webProject, "bin", "Scheduler.exe")));
        }


        [TestCase("<IIS Website=\"Default Web Site\" TargetFolder=\"\" />", "The attribute 'TargetFolder' of the section 'IIS' is required.")]
        [TestCase("<IIS Website=\"Default Web Site\" TargetFolder=\"x\" DeleteExisting=\"Sometimes\" />", "The value 'Sometimes' of the attribute 'DeleteExisting' of the section 'IIS' is invalid.")]
        [TestCase("<IIS TargetFolder=\"x\" /><SQL HasConnection=\"true\" InstallDatabase=\"true\" Server=\"db\" />", "Database name cannot be empty.")]
        [TestCase("<IIS TargetFolder=\"x\" /><SQL HasConnection=\"true\" InstallDatabase=\"true\" Server=\"db\" Database=\"Site\" />", "SQL login name cannot be empty.")]
        public void ProfileWithMissingOrInvalidValue_IsRefusedWithItsMessage(string sections, string message)
        {
            string profile = TestMachine.WriteProfile("refused", "<Setup ProgramFilesPath=\"" + TestMachine.ProgramFiles + "\" />" + sections);

            string output = TestMachine.RunBootStrapper("-s", profile);

            Assert.That(output, Does.Contain(message));
            Assert.That(output, Does.Not.Contain("installed successfully"));
            Assert.That(Environment.ExitCode, Is.EqualTo(BootStrapper.ERROR_CODE));
        }


        [Test]
        public void MissingOrMalformedProfile_IsRefused()
        {
            string missing = Path.Combine(TestMachine.Root, "none.xml");
            Assert.That(TestMachine.RunBootStrapper("-s", missing), Does.Contain("File '" + missing + "' does not exist"));

            string malformed = Path.Combine(TestMachine.Root, "malformed.xml");
            File.WriteAllText(malformed, "<InstallationProfile><Setup>");
            Assert.That(TestMachine.RunBootStrapper("-s", malformed), Does.Contain("XML file that describes installation process is malformed"));
        }


        [Test]
        public void ExistingNotEmptyTarget_IsNotOverwrittenUnlessDeleteExistingIsYes()
        {
            string webProject = Path.Combine(TestMachine.Root, "sites", "Taken", "CMS");
            Directory.CreateDirectory(webProject);
            File.WriteAllText(Path.Combine(webProject, "own.txt"), "own");

            string output = TestMachine.RunBootStrapper("-s", TestMachine.WriteProfile("taken", SiteProfile("Taken")));

            Assert.That(output, Does.Contain("Web site could not be created because it already exists."));
            Assert.That(File.Exists(Path.Combine(webProject, "own.txt")), Is.True);
            Assert.That(File.Exists(Path.Combine(webProject, "Default.aspx")), Is.False);
        }


        [Test]
        public void HelpSwitch_PrintsHelp_AndInstallsNothing()
        {
            string output = TestMachine.RunBootStrapper("/?", "-s", TestMachine.WriteProfile("help", SiteProfile("Help")));

            Assert.That(output, Does.Contain(" -s <file>  XML file"));
            Assert.That(Directory.Exists(Path.Combine(TestMachine.Root, "sites", "Help")), Is.False);
        }
    }
}
