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

    }
}
