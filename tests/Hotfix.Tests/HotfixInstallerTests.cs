using System.IO;

using InstallationHelper;

using NUnit.Framework;

namespace Hotfix.Tests
{
    [TestFixture]
    public class HotfixInstallerTests
    {
        [Test]
        public void StopAndStartApplication_PlaceThePackagesOfflinePageAndRemoveIt()
        {
            using (var run = new HotfixRun())
            {
                var installer = new HotfixInstaller(run.Package, new InstallationPathProvider()) { WebProjectInfo = new WebProjectInfo(run.Site) };

                installer.StopApplication();
                Assert.That(File.ReadAllText(Path.Combine(run.Web, "app_offline.htm")), Is.EqualTo("upgrading"));

                installer.StartApplication();
                Assert.That(File.Exists(Path.Combine(run.Web, "app_offline.htm")), Is.False);
            }
        }


        [Test]
        public void CheckProgramFiles_ComparesThePackageLibrariesWithTheSetupOnes()
        {
            using (var run = new HotfixRun())
            {
                var installer = new HotfixInstaller(run.Package, new InstallationPathProvider()) { SetupPath = Path.Combine(run.Root, "setup") };
                HotfixRun.WriteDll(Path.Combine(run.Package, "DLLs", "net45", "CMS.DataEngine.dll"), "9.0.0.0");
                HotfixRun.WriteDll(Path.Combine(installer.SetupPath, "bin", "CMS.DataEngine.dll"), "8.2.0.0");
                Assert.That(installer.CheckProgramFiles(), Is.False);

                HotfixRun.WriteDll(Path.Combine(installer.SetupPath, "bin", "CMS.DataEngine.dll"), "9.0.0.0");
                Assert.That(installer.CheckProgramFiles(), Is.True);
            }
        }
    }
}
