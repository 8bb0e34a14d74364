using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using NUnit.Framework;

using WinInstallerHelper;

namespace WebInstaller.Tests
{
    /// <summary>
    /// The finish step's check of the web server service, through the service control stand-in (stubs/ServiceControl).
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class FinishStepTests
    {
        private static void ServiceControl(string arguments)
        {
            Process.Start(new ProcessStartInfo("sc", arguments) { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
        }


        [Test]
        public void FinishStep_WarnsWhileTheWebServerServiceIsStopped()
        {
            string stubs = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "..", "..", "stubs", "ServiceControl"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            string state = Path.Combine(Path.GetTempPath(), "wi_sc_" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("SC_STATE_DIR", state);
            ServiceControl("create W3SVC binPath= x");

            var messages = new List<string>();
            var closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    box.Close();
                }
            };
            closer.Start();

            var installer = new Installer { Target = TargetLocationEnum.LocalIIS };
            installer.ProgressLog = new SilentProgressLog(false, null, null, false, false, null, null, null, null, null, null, false, false);
            using (var step = new StepFinish { Installer = installer })
            {
                Assert.IsTrue(step.RunStep());
                ServiceControl("start W3SVC");
                Assert.IsTrue(step.RunStep());
            }

            closer.Dispose();
            Directory.Delete(state, true);
            CollectionAssert.AreEqual(new[] { "The web server service is not running." }, messages);
        }
    }
}
