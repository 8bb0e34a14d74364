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
    /// Uninstalling an instance with a Windows service (service control stand-in, stubs/ServiceControl) and its databases
    /// named in its web.config.
    /// </summary>
    public class UninstallServicesAndDatabaseTests : EvvetiaTestBase
    {
        private const string SERVICE = "Scheduler0b7e5e0e6d2a4c4b9f570d9c1a3f5e21";

        private string mPath;


        [SetUp]
        public void CreateInstanceWithServiceAndIisApplication()
        {
            mPath = CreateInstance("site1", "12.0");
            File.WriteAllText(Path.Combine(mPath, "web.config"), "<configuration><appSettings><add key='CMSApplicationGuid' value='0b7e5e0e-6d2a-4c4b-9f57-0d9c1a3f5e21' /></appSettings></configuration>");
            Directory.CreateDirectory(Path.Combine(mPath, "App_Data", "CMSModules", "WinServices"));
            File.WriteAllText(Path.Combine(mPath, "App_Data", "CMSModules", "WinServices", "services.xml"),
                "<Services><Service><assemblyname>Scheduler.exe</assemblyname><name>Scheduler{0}</name><displayname>Scheduler</displayname></Service></Services>");

            string stubs = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "..", "..", "stubs", "ServiceControl"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("SC_STATE_DIR", Path.Combine(TempFolder, "services"));
            Process.Start(new ProcessStartInfo("sh", "-c \"sc create " + SERVICE + " binPath= x && sc start " + SERVICE + "\"") { UseShellExecute = false }).WaitForExit();

            string iisFolder = Path.Combine(TempFolder, "iis");
            Directory.CreateDirectory(iisFolder);
            File.WriteAllText(Path.Combine(iisFolder, "applicationHost.config"),
                "<configuration><system.applicationHost><applicationPools><add name='site1pool' /></applicationPools><sites><site name='Default Web Site' id='1'>" +
                "<application path='/site1' applicationPool='site1pool'><virtualDirectory path='/' physicalPath='" + mPath + "' /></application></site>" +
                "</sites></system.applicationHost></configuration>");
            Environment.SetEnvironmentVariable(ServerManager.CONFIG_DIR_VARIABLE, iisFolder);
        }


        /// <summary>
        /// Runs the wizard's "Remove selected" with the given options on the instance; returns its log.
        /// </summary>
        private string Uninstall(WebProjectList list, bool database, bool files)
        {
            AnswerMessageBoxes(DialogResult.OK);
            using (var form = new FormUninstall(list, new[] { list.Items[0].GUID }))
            {
                form.Show();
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
        public void Uninstall_StopsAndRemovesTheInstancesServiceAndSucceeds()
        {
            var list = new WebProjectList();
            list.AddItem(Item("site1", mPath));

            string log = Uninstall(list, false, true);

            Assert.That(Messages, Is.Empty, log);
            Assert.That(log, Does.Contain("Stopped '" + SERVICE + "'."));
            Assert.That(File.Exists(Path.Combine(TempFolder, "services", SERVICE)), Is.False);
            Assert.That(Directory.Exists(mPath), Is.False);
            Assert.That(list.Items, Is.Empty);
        }


        [Test]
        public void Uninstall_WithDatabaseConnectsToTheServersOfTheWebConfigsConnectionStrings()
        {
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            string dataSource = "127.0.0.1," + ((IPEndPoint)server.LocalEndpoint).Port;
            File.WriteAllText(Path.Combine(mPath, "web.config"), "<configuration><connectionStrings>" +
                "<add name='CMSConnectionString' connectionString='Data Source=" + dataSource + ";Initial Catalog=site1db;User ID=sa;Password=x;Connect Timeout=2' />" +
                "<add name='CMSOMConnectionString' connectionString='Server=" + dataSource + ";Database=site1om;User ID=sa;Password=x;Connect Timeout=2' />" +
                "</connectionStrings></configuration>");
            var list = new WebProjectList();
            list.AddItem(Item("site1", mPath));

            string log = Uninstall(list, true, false);

            Assert.That(log, Does.Contain("Connecting to server '" + dataSource + "' to remove database 'site1db'."));
            Assert.That(log, Does.Contain("Connecting to server '" + dataSource + "' to remove database 'site1om'."));
            Assert.That(server.Pending(), Is.True, "The remover connects to the server");
            server.Stop();
        }
    }
}
