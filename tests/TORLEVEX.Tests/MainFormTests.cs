using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

using NUnit.Framework;

using CMS.WinServiceEngine;

namespace TORLEVEX.Tests
{
    /// <summary>
    /// The Service Manager's jobs, run through its start, its window and its service code over the service control stand-in.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA), NonParallelizable]
    public class MainFormTests
    {
        private static readonly string HEALTH = TestInstance.ServiceName("HealthMonitor");
        private static readonly string SCHEDULER = TestInstance.ServiceName("Scheduler");


        private static void RunProgram(params string[] args)
        {
            typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }


        private static ToolStripButton Button(MainForm form, string action)
        {
            return TestInstance.AllControls(form).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripButton>()).Single(b => (string)b.Tag == action);
        }


        private static string[] Column(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[column].Value).ToArray();
        }


        [Test]
        public void Window_ListsServicesAndEachActionChangesTheirState()
        {
            using (var instance = new TestInstance())
            {
                // The path keeps its case (a lowercased path is another folder here)
                Assert.That(MainForm.ParseArguments(new[] { "/WebPath=" + instance.Web }), Is.Null);
                Assert.That(MainForm.WebProject.WebProjectPath, Is.EqualTo(instance.Web));
                instance.AnswerMessageBoxes("Yes");

                using (var form = new MainForm())
                {
                    form.Show();
                    var grid = TestInstance.AllControls(form).OfType<GridControl>().Single().GridView;
                    Assert.That(TestInstance.WaitFor(() => grid.Rows.Count == 2), Is.True);
                    Assert.That(Column(grid, "DisplayName"), Is.EqualTo(new[] { "Health monitoring (Demo site)", "Scheduler (Demo site)" }));
                    Assert.That(Column(grid, "Installed"), Is.EqualTo(new[] { "Not installed", "Not installed" }));
                    Assert.That(TestInstance.AllControls(form).OfType<LabelTextControl>().Single().InstanceValue, Is.EqualTo("Demo site"));
                    Assert.That(TestInstance.AllControls(form).OfType<Label>().Single(l => l.Name == "lblTitle").Text, Does.StartWith("Service Manager"));

                    // The user selects the service
                    grid.ClearSelection();
                    grid.Rows[0].Selected = true;
                    foreach (var step in new[] { "Install:Stopped", "Start:Running", "Restart:Running", "Stop:Stopped", "Uninstall:" })
                    {
                        string[] parts = step.Split(':');
                        var button = Button(form, parts[0]);
                        Assert.That(button.Enabled, Is.True, parts[0]);
                        button.PerformClick();

                        Assert.That(TestInstance.WaitFor(() => (grid.Rows.Count == 2) && grid.Rows[0].Cells["Status"].Value as string == (parts[1] == "" ? null : parts[1]) && Button(form, parts[0]).Enabled != (parts[0] != "Restart")), Is.True, step);
                    }

                    Assert.That(Column(grid, "Installed"), Is.EqualTo(new[] { "Not installed", "Not installed" }));
                    Assert.That(ServiceManager.GetService(HEALTH), Is.Null);
                    Assert.That(instance.Messages, Has.Some.Contains("Warning"));
                }
            }
        }

        [Test]
        public void Window_WithoutPath_SelectsFolderInDialog()
        {
            using (var instance = new TestInstance())
            {
                // The dialog starts in the root folder of the default IIS site (IIS stand-in), here the instance
                Directory.CreateDirectory(Path.Combine(instance.Root, "iis"));
                File.WriteAllText(Path.Combine(instance.Root, "iis", "applicationHost.config"), "<configuration><system.applicationHost><sites><site name=\"Default Web Site\" id=\"1\">"
                    + "<application path=\"/\"><virtualDirectory path=\"/\" physicalPath=\"" + instance.Web + "\" /></application></site></sites></system.applicationHost></configuration>");
                System.Environment.SetEnvironmentVariable("IIS_CONFIG_DIR", Path.Combine(instance.Root, "iis"));
                MainForm.PathProvided = false;
                instance.AnswerMessageBoxes("OK");

                using (var form = new MainForm())
                {
                    form.Show();
                    var grid = TestInstance.AllControls(form).OfType<GridControl>().Single().GridView;

                    Assert.That(TestInstance.WaitFor(() => grid.Rows.Count == 2), Is.True);
                    Assert.That(MainForm.WebProject.WebProjectPath, Is.EqualTo(instance.Web));
                    Assert.That(Button(form, "Select").Visible, Is.False);
                }
            }
        }

        [Test]
        public void Window_AddsMissingApplicationKeysToWebConfig()
        {
            using (var instance = new TestInstance(withGuid: false))
            {
                MainForm.ParseArguments(new[] { "/webpath=" + instance.Web });
                instance.AnswerMessageBoxes("Yes");

                using (var form = new MainForm())
                {
                    form.Show();
                    var grid = TestInstance.AllControls(form).OfType<GridControl>().Single().GridView;

                    Assert.That(TestInstance.WaitFor(() => grid.Rows.Count == 2), Is.True);
                    Assert.That(instance.Messages, Has.Some.Contains("CMSApplicationGuid"));
                    Assert.That(File.ReadAllText(Path.Combine(instance.Web, "web.config")), Does.Match("key=\"CMSApplicationGuid\" value=\"[0-9a-f-]{36}\""));
                }
            }
        }


        [Test]
        public void Window_WithoutServicesFile_ShowsMessageAndCloses()
        {
            using (var instance = new TestInstance(withServices: false))
            {
                MainForm.ParseArguments(new[] { "/webpath=" + instance.Web });
                instance.AnswerMessageBoxes("OK");

                using (var form = new MainForm())
                {
                    form.Show();

                    Assert.That(TestInstance.WaitFor(() => !form.Visible), Is.True);
                    Assert.That(instance.Messages, Has.Some.Contains("The services definition file").And.Some.Contains("services.xml"));
                }
            }
        }


        [TestCase("/webpath=x", "/uninstall", "/other", "Bad input parameters")]
        [TestCase("/webpath={0}", "/other", null, "Bad input parameters")]
        [TestCase("/webpath={0}missing", null, null, "missing' doesn't exist")]
        public void Start_WithBadArguments_ShowsMessage(string first, string second, string third, string message)
        {
            using (var instance = new TestInstance())
            {
                instance.AnswerMessageBoxes("OK");

                RunProgram(new[] { first, second, third }.Where(a => a != null).Select(a => string.Format(a, instance.Web)).ToArray());

                Assert.That(instance.Messages, Has.Exactly(1).Contains(message).And.Contains("Error"));
            }
        }


        [Test]
        public void Start_WithUninstall_RemovesServicesWithoutWindow()
        {
            using (var instance = new TestInstance())
            {
                CMS.Base.SystemContext.WebApplicationPhysicalPath = instance.Web;
                CMS.Base.SystemContext.UseWebApplicationConfiguration = true;
                ServiceManager.InstallOrUninstall("HealthMonitor.exe", true);
                ServiceManager.InstallOrUninstall("Scheduler.exe", true);
                ServiceManager.StartService(SCHEDULER);
                Assert.That(ServiceManager.GetService(SCHEDULER).Status, Is.EqualTo(ServiceControllerStatus.Running));
                instance.AnswerMessageBoxes("OK");

                RunProgram("/webpath=" + instance.Web, "/uninstall");

                Assert.That(ServiceManager.GetService(HEALTH), Is.Null);
                Assert.That(ServiceManager.GetService(SCHEDULER), Is.Null);
                Assert.That(instance.Messages, Is.EqualTo(new[] { "The services of the web project were uninstalled. | Information" }));
            }
        }


        [Test]
        public void ServiceControl_FailureThrowsWithItsMessage()
        {
            using (new TestInstance())
            {
                Assert.That(() => ServiceManager.StartService(HEALTH), Throws.Exception.Message.Contains("does not exist as an installed service"));
            }
        }
    }
}
