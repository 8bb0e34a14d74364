using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using InstallationHelper;

using Microsoft.Web.Administration;

using NUnit.Framework;

namespace EVVETIA.Tests
{
    /// <summary>
    /// Uninstalling an instance through the uninstall wizard, over the IIS stand-in.
    /// </summary>
    public class UninstallTests : EvvetiaTestBase
    {
        [Test]
        public void Uninstall_EndsItsProgramsAndRemovesFilesIisApplicationPoolAndRecord()
        {
            string path = CreateInstance("site1", "12.0");
            string program = Path.Combine(path, "bin", "sleep");
            File.Copy("/bin/sleep", program);
            Process.Start("chmod", "+x " + program).WaitForExit();
            Process running = Process.Start(new ProcessStartInfo(program, "60") { UseShellExecute = false });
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
            Guid guid = list.Items[0].GUID;

            AnswerMessageBoxes(DialogResult.OK);
            using (var form = new FormUninstall(list, new[] { guid }))
            {
                form.Show();
                Assert.That(Get<TextBox>(form, "txtListToRemove").Text, Does.StartWith("site1 (" + path + ")"));

                Click(form, "btnUninstall_Click");
                Get<RadioButton>(form, "radRemoveSelected").Checked = true;
                Get<CheckBox>(form, "chkDatabase").Checked = false;
                Get<CheckBox>(form, "chkAppPool").Checked = true;
                Get<CheckBox>(form, "chkFilesystem").Checked = true;
                Get<CheckBox>(form, "chkRemoveItem").Checked = true;
                Click(form, "btnUninstall_Click");

                PumpUntil(() => (Messages.Count > 0) || (Get<UninstallStepEnum>(form, "currentStep") == UninstallStepEnum.UninstallationFinished));
                Assert.That(Messages, Is.Empty, Get<TextBox>(form, "txtLog").Text);
                list.DeleteItems(form.RemovedProjects.Select(p => p.GUID).ToList());
            }

            Assert.That(running.WaitForExit(10000), Is.True);
            Assert.That(Directory.Exists(path), Is.False);
            using (var iis = new ServerManager())
            {
                Assert.That(iis.Sites.Single().Applications.Select(a => a.Path), Is.EqualTo(new[] { "/" }));
                Assert.That(iis.ApplicationPools.Select(p => p.Name), Is.EqualTo(new[] { "DefaultAppPool" }));
            }
            Assert.That(list.Items.Select(i => i.Name), Is.EqualTo(new[] { "site2" }));
        }
    }
}
