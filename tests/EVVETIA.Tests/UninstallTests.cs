using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

using InstallationHelper;

using Microsoft.Web.Administration;

using NUnit.Framework;

namespace EVVETIA.Tests
{
    /// <summary>
    /// Uninstalling an instance through the uninstall wizard, over the IIS stand-in, with a Windows service
    /// (service control stand-in, stubs/ServiceControl) and its databases named in its web.config.
    /// </summary>
    public class UninstallTests : EvvetiaTestBase
    {
        private const string SERVICE = "Scheduler0b7e5e0e6d2a4c4b9f570d9c1a3f5e21";


        /// <summary>
        /// Runs the wizard's "Remove selected" with the given options on the instance; returns its log.
        /// </summary>
        private string Uninstall(WebProjectList list, Guid guid, bool database, bool files)
        {
            AnswerMessageBoxes(DialogResult.OK);
            using (var form = new FormUninstall(list, new[] { guid }))
            {
                form.Show();
                Assert.That(Get<TextBox>(form, "txtListToRemove").Text, Does.StartWith(list.Items.First(i => i.GUID == guid).Name + " ("));

                Click(form, "btnUninstall_Click");
                Get<RadioButton>(form, "radRemoveSelected").Checked = true;
                Get<CheckBox>(form, "chkDatabase").Checked = database;
                Get<CheckBox>(form, "chkAppPool").Checked = files;
                Get<CheckBox>(form, "chkFilesystem").Checked = files;
                Get<CheckBox>(form, "chkRemoveItem").Checked = files;
                Click(form, "btnUninstall_Click");

                PumpUntil(() => (Messages.Count > 0) || (Get<UninstallStepEnum>(form, "currentStep") == UninstallStepEnum.UninstallationFinished));
                list.DeleteItems(form.RemovedProjects.Select(p => p.GUID).ToList());
                return Get<TextBox>(form, "txtLog").Text;
            }
        }


        [Test]
        public void Uninstall_EndsItsProgramsAndServicesAndRemovesFilesIisApplicationPoolAndRecord()
        {
            string path = CreateInstance("site1", "12.0");
            string program = Path.Combine(path, "bin", "sleep");
            File.Copy("/bin/sleep", program);
            Process.Start("chmod", "+x " + program).WaitForExit();
            Process running = Process.Start(new ProcessStartInfo(program, "60") { UseShellExecute = false });

            File.WriteAllText(Path.Combine(path, "web.config"), "<configuration><appSettings><add key='CMSApplicationGuid' value='0b7e5e0e-6d2a-4c4b-9f57-0d9c1a3f5e21' /></appSettings></configuration>");
            Directory.CreateDirectory(Path.Combine(path, "App_Data", "CMSModules", "WinServices"));
            File.WriteAllText(Path.Combine(path, "App_Data", "CMSModules", "WinServices", "services.xml"),
                "<Services><Service><assemblyname>Scheduler.exe</assemblyname><name>Scheduler{0}</name><displayname>Scheduler</displayname></Service></Services>");
            string stubs = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "..", "..", "stubs", "ServiceControl"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("SC_STATE_DIR", Path.Combine(TempFolder, "services"));
            Process.Start(new ProcessStartInfo("sh", "-c \"sc create " + SERVICE + " binPath= x && sc start " + SERVICE + "\"") { UseShellExecute = false }).WaitForExit();

            string iisFolder = Path.Combine(TempFolder, "iis");
            Directory.CreateDirectory(iisFolder);
            File.WriteAllText(Path.Combine(iisFolder, "applicationHost.config"),
                "<configuration><system.applicationHost><applicationPools><add name='DefaultAppPool' /><add name='site1pool' /></applicationPools><sites>" +
                "<site name='Default Web Site' id='1'><application path='/' applicationPool='DefaultAppPool'><virtualDirectory path='/' physicalPath='" + TempFolder + "' /></application>" +
                "<application path='/site1' applicationPool='site1pool'><virtualDirectory path='/' physicalPath='" + path + "' /></application></site>" +
                "</sites></system.applicationHost></configuration>");
            Environment.SetEnvironmentVariable(ServerManager.CONFIG_DIR_VARIABLE, iisFolder);

            Main main = OpenMain(Item("site1", path), Item("site2", TempFolder));
            WebProjectList list = Get<WebProjectList>(main, "ProjectList");

            string log = Uninstall(list, list.Items[0].GUID, false, true);

            Assert.That(Messages, Is.Empty, log);
            Assert.That(log, Does.Contain("Stopped '" + SERVICE + "'."));
            Assert.That(File.Exists(Path.Combine(TempFolder, "services", SERVICE)), Is.False);
            Assert.That(running.WaitForExit(10000), Is.True);
            Assert.That(Directory.Exists(path), Is.False);
            using (var iis = new ServerManager())
            {
                Assert.That(iis.Sites.Single().Applications.Select(a => a.Path), Is.EqualTo(new[] { "/" }));
                Assert.That(iis.ApplicationPools.Select(p => p.Name), Is.EqualTo(new[] { "DefaultAppPool" }));
            }
            Assert.That(list.Items.Select(i => i.Name), Is.EqualTo(new[] { "site2" }));
        }


        [Test]
        public void Uninstall_WithDatabaseConnectsToTheServersOfTheWebConfigsConnectionStrings()
        {
            string path = CreateInstance("site1", "12.0");
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            string dataSource = "127.0.0.1," + ((IPEndPoint)server.LocalEndpoint).Port;
            File.WriteAllText(Path.Combine(path, "web.config"), "<configuration><connectionStrings>" +
                "<add name='CMSConnectionString' connectionString='Data Source=" + dataSource + ";Initial Catalog=site1db;User ID=sa;Password=x;Connect Timeout=2' />" +
                "<add name='CMSOMConnectionString' connectionString='Server=" + dataSource + ";Database=site1om;User ID=sa;Password=x;Connect Timeout=2' />" +
                "</connectionStrings></configuration>");
            var list = new WebProjectList();
            list.AddItem(Item("site1", path));

            string log = Uninstall(list, list.Items[0].GUID, true, false);

            Assert.That(log, Does.Contain("Connecting to server '" + dataSource + "' to remove database 'site1db'."));
            Assert.That(log, Does.Contain("Connecting to server '" + dataSource + "' to remove database 'site1om'."));
            Assert.That(server.Pending(), Is.True, "The remover connects to the server");
            Assert.That(log, Does.Contain("Failed to connect to database").And.Not.Contain("Database has been dropped."));
            server.Stop();
        }
    }
}
