using System.Diagnostics;
using System.IO;
using System.Linq;

using NUnit.Framework;

using WinAppFoundation;

namespace WinAppFoundation.Tests
{
    [TestFixture]
    public class ProcessHelperTests
    {
        [Test]
        public void GetProcesses_FindsAndKillsProcessRunningFromFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string exe = Path.Combine(dir, "sleep");
            File.Copy("/bin/sleep", exe);
            Process.Start("chmod", "+x " + exe).WaitForExit();

            using (Process process = Process.Start(new ProcessStartInfo(exe, "60") { UseShellExecute = false }))
            {
                var helper = new ProcessHelper(new BaseMessageLog(null));
                var entries = helper.GetProcesses(dir, null);

                Assert.That(entries.Select(e => e.Id), Is.EqualTo(new[] { process.Id }));
                Assert.That(helper.KillProcesses(entries, true), Is.True);
                Assert.That(process.HasExited, Is.True);
            }

            Directory.Delete(dir, true);
        }
    }
}
