using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using NUnit.Framework;

using WinInstallerHelper;

namespace WebInstaller.Tests
{
    /// <summary>
    /// The wizard driven like a user (under Xvfb): the steps follow their NextStep/NextSteps, and
    /// finishing the folder step installs.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class WizardTests : InstallerSetup
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }


        private static void Next(MainForm form)
        {
            MainForm.ButtonNext.PerformClick();
            Application.DoEvents();
        }


        [Test]
        public void FullInstallationGoesStraightToTheTargetFolder()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Assert.IsInstanceOf<StepInstallType>(form.CurrentStep);
                form.Installer.Components = "core";

                Next(form);

                Assert.IsInstanceOf<StepStudio>(form.CurrentStep);
                Assert.IsNull(form.Installer.Components);
            }
        }


        [Test]
        public void CustomInstallationWithConfirmedIISChangesInstallsAndFinishes()
        {
            string target = Path.Combine(TempDir, "Site1");
            Directory.CreateDirectory(target);

            using (MainForm form = new MainForm())
            {
                form.Show();
                Find<RadioButton>(form.CurrentStep, "radCustomInstallation").Checked = true;
                Next(form);
                Assert.IsInstanceOf<StepSelectComponents>(form.CurrentStep);

                Next(form);
                Assert.IsInstanceOf<StepStudio>(form.CurrentStep);
                ((Button)form.Controls.Find("btnBack", true)[0]).PerformClick();
                Assert.IsInstanceOf<StepSelectComponents>(form.CurrentStep);
                Next(form);

                // The IIS changes are confirmed in their dialog
                string confirmed = null;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (open is StepIISConfirm)
                        {
                            confirmed = Find<TextBox>(open, "txtChanges").Text;
                            Find<Button>(open, "btnOK").PerformClick();
                        }
                        else if (open.GetType().Name == "MessageBoxForm")
                        {
                            // The finish step warns that the web server's state is unknown here
                            open.Close();
                        }
                    }
                };
                timer.Start();

                Find<TextBox>(form.CurrentStep, "txtFolder").Text = target;
                Next(form);
                Stopwatch wait = Stopwatch.StartNew();
                while (!(form.CurrentStep is StepFinish) && (wait.ElapsedMilliseconds < 20000))
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                timer.Stop();

                Assert.IsInstanceOf<StepFinish>(form.CurrentStep);
                StringAssert.Contains("/Site1", confirmed);
                FileAssert.Exists(Path.Combine(target, "CMSModules", "Blogs", "Blog.ascx"));
                StringAssert.Contains("path=\"/Site1\"", ApplicationHost());
                Assert.AreEqual("http://localhost/Site1", Find<LinkLabel>(form.CurrentStep, "lnkWebSite").Text);
            }
        }
    }
}
