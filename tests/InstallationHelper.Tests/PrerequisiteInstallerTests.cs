using System;
using System.IO;
using System.Linq;

using NUnit.Framework;

using WinAppFoundation;

namespace InstallationHelper.Tests
{
    [TestFixture]
    public class PrerequisiteInstallerTests
    {
        [Test]
        public void Install_DownloadsPackagesAndReportsTheirResults()
        {
            using (var temp = new TempFolder())
            {
                string good = temp.Write("source/runtime.msi", "not a real package");
                string bad = temp.Write("source/engine.msi", "changed");
                string definition = temp.Write("packages.xml", "<Packages>" +
                    "<Package DisplayName=\"Runtime\" URL=\"" + new Uri(good) + "\" FileSize=\"18\" SilentInstallArguments=\"/quiet\" />" +
                    "<Package DisplayName=\"Engine\" URL=\"" + new Uri(bad) + "\" FileSize=\"3\" />" +
                    "</Packages>");

                var log = new BaseMessageLog(null);
                var installer = new PrerequisiteInstaller(new InstallationProfile(), log, Path.Combine(temp.Path, "download"), definition) { BreakOnError = false };
                bool finished = false;
                installer.OnInstallationSuccess += () => finished = true;

                installer.Install();
                installer.WaitToFinish();

                string[] messages = log.LogMessages.Select(m => m.Message).ToArray();
                Assert.That(() => finished, Is.True.After(5000, 50));
                Assert.That(File.Exists(Path.Combine(temp.Path, "download", "runtime.msi")), Is.True);
                Assert.That(messages, Has.Some.EqualTo("Runtime has been downloaded."));
                Assert.That(messages, Has.Some.StartsWith("Download of Engine failed"));
                // No Windows Installer runs here, so the downloaded package fails to install.
                Assert.That(messages, Has.Some.EqualTo("Installation of Runtime failed with the result Failure."));
                Assert.That(installer.NotInstalledItems.Select(i => i.DisplayName), Is.EquivalentTo(new[] { "Runtime", "Engine" }));
            }
        }
    }
}
