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


        /// <summary>
        /// Clicks Next on the last step and waits for the finish step; confirms the IIS changes and
        /// closes message boxes. Returns the confirmed changes.
        /// </summary>
        private static string NextUntilFinished(MainForm form)
        {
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
                        // The finish step reports the state of the web server service
                        open.Close();
                    }
                }
            };
            timer.Start();
            Next(form);
            Stopwatch wait = Stopwatch.StartNew();
            while (!(form.CurrentStep is StepFinish) && (wait.ElapsedMilliseconds < 20000))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            timer.Stop();
            return confirmed;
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

                Find<TextBox>(form.CurrentStep, "txtFolder").Text = target;
                string confirmed = NextUntilFinished(form);

                Assert.IsInstanceOf<StepFinish>(form.CurrentStep);
                StringAssert.Contains("/Site1", confirmed);
                FileAssert.Exists(Path.Combine(target, "CMSModules", "Blogs", "Blog.ascx"));
                StringAssert.Contains("path=\"/Site1\"", ApplicationHost());
                Assert.AreEqual("http://localhost/Site1", Find<LinkLabel>(form.CurrentStep, "lnkWebSite").Text);
            }
        }


        [Test]
        public void SelectingComponentsChecksTheOnlineMarketingGroupOnlyWithAllItsModules()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Find<RadioButton>(form.CurrentStep, "radCustomInstallation").Checked = true;
                Next(form);
                ComponentsTree tree = Find<ComponentsTree>(form.CurrentStep, "elemTree");

                tree.DeselectComponents(tree.GetAllComponents(), "", null);
                tree.SelectComponents("mod_newsletters;mod_reporting", "", null);
                string[] selected = tree.GetSelectedComponents().Split(';');
                CollectionAssert.IsSubsetOf(new[] { "mod_newsletters", "mod_reporting" }, selected);
                CollectionAssert.DoesNotContain(selected, "mod_onlinemarketing");

                tree.SelectComponents("mod_community;mod_forums;mod_medialibrary;mod_messageboards;mod_polls;mod_messaging;mod_pm", "", null);
                CollectionAssert.Contains(tree.GetSelectedComponents().Split(';'), "mod_onlinemarketing");
            }
        }


        [Test]
        public void ModifyingGoesThroughTheFolderAndTheComponentsOfTheInstallation()
        {
            string target = Path.Combine(TempDir, "Site1");
            Installer installer = new Installer { TargetDirectory = target, Target = TargetLocationEnum.VisualStudio };
            installer.ProgressLog = new SilentProgressLog(false, null, null, false, false, null, null, null, null, null, null, false, false);
            Assert.IsTrue(installer.Install(null));

            using (MainForm form = new MainForm(new Installer { Target = TargetLocationEnum.ModifyInstallation }))
            {
                form.Show();
                Assert.IsInstanceOf<StepModifyFolder>(form.CurrentStep);
                Find<TextBox>(form.CurrentStep, "txtFolder").Text = target;
                Next(form);
                Assert.IsInstanceOf<StepModify>(form.CurrentStep);

                NextUntilFinished(form);

                Assert.IsInstanceOf<StepFinish>(form.CurrentStep);
                string[] components = File.ReadAllText(Path.Combine(target, "App_Data", "Install", "components.txt")).Split(';');
                CollectionAssert.Contains(components, "mod_blogs");
                CollectionAssert.AllItemsAreUnique(components);
            }
        }
    }
}
