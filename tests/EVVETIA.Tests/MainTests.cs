using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using InstallationHelper;

using NUnit.Framework;

namespace EVVETIA.Tests
{
    /// <summary>
    /// The main window: list, filter, unregister, consistency check and the service manager start.
    /// </summary>
    public class MainTests : EvvetiaTestBase
    {
        private static string[] Names(Main main)
        {
            return Get<DataGridView>(main, "grdList").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[WebProjectList.COL_NAME].Value).ToArray();
        }


        [Test]
        public void Start_ListsTheInstancesShownInTheList()
        {
            Main main = OpenMain(Item("site1", TempFolder), Item("hidden", TempFolder, showList: false), Item("site2", TempFolder));

            Assert.That(Names(main), Is.EqualTo(new[] { "site1", "site2" }));
            Assert.That(main.Text, Does.StartWith(ResHelper.GetString("main.title")));
        }


        [Test]
        public void Filter_ShowsTheMatchingInstancesAfterTheDelay()
        {
            Main main = OpenMain(Item("alpha", TempFolder), Item("beta", TempFolder));
            main.Show();

            Get<Filter>(main, "filter").FilterText = "ALP";
            Assert.That(Names(main), Has.Length.EqualTo(2), "The filter waits before it applies");
            PumpUntil(() => Names(main).Length == 1);

            Assert.That(Names(main), Is.EqualTo(new[] { "alpha" }));
            main.Close();
        }


        [Test]
        public void Unregister_RemovesTheSelectedInstanceFromTheListFile()
        {
            Main main = OpenMain(Item("site1", TempFolder), Item("site2", TempFolder));
            DataGridView grid = Get<DataGridView>(main, "grdList");
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            AnswerMessageBoxes(DialogResult.Yes);

            main.Unregister();

            Assert.That(Messages, Is.EqualTo(new[] { ResHelper.GetString("main.deleteconfirm") }));
            Assert.That(Names(main), Is.EqualTo(new[] { "site2" }));
            Assert.That(new WebProjectList(Path.Combine(TempFolder, "WebProjectList.xml")).Items.Select(i => i.Name), Is.EqualTo(new[] { "site2" }));
        }


        [Test]
        public void ConsistencyCheck_MarksMissingPathAndReadsHotfix()
        {
            string path = CreateInstance("site1", "12.0");
            Directory.CreateDirectory(Path.Combine(path, "App_Data", "Install"));
            File.WriteAllText(CMSFilesHelper.GetPathToHotfixTxtFile(path), "7");
            Main main = OpenMain(Item("site1", path), Item("gone", Path.Combine(TempFolder, "gone")));
            WebProjectList list = Get<WebProjectList>(main, "ProjectList");

            main.CheckConsistency();
            PumpUntil(() => (ThreadCheck.Running <= 0) && (ThreadCheck.ProcessedItems == 2));

            Assert.That(list.Items[0].FailedPath, Is.False);
            Assert.That(list.Items[0].CurrentHotfix, Is.EqualTo(7));
            Assert.That(list.Items[0].Version.MainVersion, Is.EqualTo("12.0"));
            Assert.That(list.Items[1].FailedPath, Is.True);
        }


        [Test]
        public void Services_StartsTheServiceManagerForTheInstance()
        {
            string path = CreateInstance("site1", "12.0");
            Main main = OpenMain(Item("site1", path));
            Get<DataGridView>(main, "grdList").Rows[0].Selected = true;
            AnswerMessageBoxes(DialogResult.OK);

            main.ManageServices();

            Assert.That(Messages, Is.Empty);
            // The service manager opens its window: find it by its command line, then close it
            Func<int[]> started = () => Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(n => n.All(char.IsDigit)).Where(n =>
            {
                try { return File.ReadAllText("/proc/" + n + "/cmdline").Contains("/webpath=" + path); }
                catch (IOException) { return false; }
            }).Select(int.Parse).ToArray();
            PumpUntil(() => started().Length > 0);
            foreach (int pid in started())
            {
                System.Diagnostics.Process.GetProcessById(pid).Kill();
            }
        }


        [Test]
        public void Services_RefusesAnInstanceWhosePathIsGone()
        {
            Main main = OpenMain(Item("gone", Path.Combine(TempFolder, "gone")));
            Get<DataGridView>(main, "grdList").Rows[0].Selected = true;
            AnswerMessageBoxes(DialogResult.OK);

            main.ManageServices();

            Assert.That(Messages, Is.EqualTo(new[] { ResHelper.GetString("main.pathtoselectedinstancedoesnotexist") }));
        }
    }
}
