using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using InstallationHelper;

using NUnit.Framework;

namespace EVVETIA.Tests
{
    /// <summary>
    /// Checking for hotfixes and upgrades against the upgrade service stand-in, the offline list, and the downloads.
    /// </summary>
    public class UpgradeTests : EvvetiaTestBase
    {
        private string mData;


        [SetUp]
        public void WriteServiceData()
        {
            mData = Path.Combine(TempFolder, "data");
            Directory.CreateDirectory(Path.Combine(mData, "files"));
            File.WriteAllText(Path.Combine(mData, "hotfixes.xml"),
                "<hotfixes><hotfix documentId='105' version='12.0.5' released='2026-12-01T00:00:00'><description>fixes</description></hotfix>" +
                "<hotfix documentId='99' version='10.0.40' released='2026-10-01T00:00:00' /></hotfixes>");
            File.WriteAllText(Path.Combine(mData, "upgrades.xml"), "<upgrades><upgrade documentId='201' from='11.0' to='12.0' released='2026-11-15T00:00:00' /></upgrades>");
            File.WriteAllText(Path.Combine(mData, "files", "HotFix_12_0_5.exe"), "setup");
        }


        private UpgradeServiceStandIn.UpgradeServiceStandIn StartService()
        {
            return new UpgradeServiceStandIn.UpgradeServiceStandIn(mData, ServicePrefix);
        }


        private static void Load(HotfixUpgradeList list, string offlineFile)
        {
            new ThreadLoadHUList().RunAsync(list, offlineFile, 11, 12);
            PumpUntil(() => ThreadLoadHUList.RunnigThreads <= 0);
        }


        [Test]
        public void CheckNew_AnnouncesTheItemsReleasedSinceTheLastRun()
        {
            using (StartService())
            {
                new ThreadCheckNew().RunAsync(new DateTime(2026, 11, 20));
                WaitForJob(() => ThreadCheckNew.RunningThreads > 0);
            }

            Assert.That(ThreadCheckNew.HotfixAvailable, Is.True);
            Assert.That(ThreadCheckNew.HotfixVersion, Is.EqualTo("12.0.5"));
            Assert.That(ThreadCheckNew.UpgradeAvailable, Is.False);
        }


        [Test]
        public void LoadList_OffersTheHotfixesAndUpgradesOfTheInstances()
        {
            var list = new HotfixUpgradeList();
            using (StartService())
            {
                Load(list, null);
            }

            Assert.That(ThreadLoadHUList.ServiceFailed, Is.False);
            Assert.That(list.Count, Is.EqualTo(2), "10.0 lies outside the supported versions");

            var instances = new List<WebProjectItem> { Item("on12", TempFolder, "12.0", 3), Item("on11", TempFolder, "11.0", 0) };
            List<Guid> offered = list.AvailableUpgradeHotfix(instances);
            Assert.That(offered.Select(g => list.SelectItem(g).DocumentID), Is.EquivalentTo(new[] { 105, 201 }));
            Assert.That(list.AvailableUpgradeHotfix(new List<WebProjectItem> { Item("on12", TempFolder, "12.0", 5) }), Is.Empty);
        }


        [Test]
        public void Check_ShowsTheOfferedItemsAndTheInstancesOfTheSelectedOne()
        {
            Main main = OpenMain(Item("on12", TempFolder, "12.0", 3), Item("on11", TempFolder, "11.0", 0));
            using (StartService())
            using (var form = new FormCheck(Get<WebProjectList>(main, "ProjectList"), null, FormCheckModeEnum.Check))
            {
                AnswerMessageBoxes(DialogResult.OK);
                form.Show();
                HotfixTreeView tree = Get<HotfixTreeView>(form, "HFTree");
                // The form hides its loading picture once it has shown what the load brought
                PumpUntil(() => !Get<PictureBox>(form, "pictureBox1").Visible);
                Assert.That(Messages, Is.Empty);

                Assert.That(tree.Nodes.Cast<TreeNode>().Select(n => n.Text), Is.EqualTo(new[] { ResHelper.GetString("evvetia.upgradestree"), ResHelper.GetString("evvetia.hotfixestree") }));
                TreeNode hotfix = tree.Nodes[1].Nodes[0].Nodes[0];
                Assert.That(hotfix.Text, Is.EqualTo("12.0.5"));
                Assert.That(tree.Nodes[0].Nodes[0].Text, Is.EqualTo("11.0 -> 12.0"));

                tree.SelectedNode = hotfix;
                Assert.That(Get<CheckProjList>(form, "ucProjList").GetItemsCount(), Is.EqualTo(1));
                Assert.That(EVVETIAForm_HUList().SelectItem(tree.GetSelectedGUID()).Description, Is.EqualTo("fixes"));
                form.Close();
            }
        }


        private static HotfixUpgradeList EVVETIAForm_HUList()
        {
            return (HotfixUpgradeList)typeof(EVVETIAForm).GetField("HUList", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
        }


        [Test]
        public void LoadList_ServiceDownWithoutOfflineFile_FailsAndForgetsAnEarlierOfflineLoad()
        {
            // As left by an earlier load from the offline file
            ThreadLoadHUList.LoadedFromFile = true;
            var list = new HotfixUpgradeList();

            Load(list, Path.Combine(TempFolder, "huoff.xml"));

            Assert.That(ThreadLoadHUList.ServiceFailed, Is.True);
            Assert.That(ThreadLoadHUList.LoadedFromFile, Is.False);
            Assert.That(list.Count, Is.EqualTo(0));
        }


        [Test]
        public void Download_StoresTheSetupOfTheItemAndReportsAMissingOne()
        {
            var hotfix = new HotfixItem("12.0.5", 105, DateTime.Now, ServicePrefix + "files", null, null);
            var missing = new HotfixItem("12.0.6", 106, DateTime.Now, ServicePrefix + "files", null, null);
            try
            {
                using (StartService())
                {
                    new ThreadDownload().RunAsync(new List<FromToPair> { new FromToPair(TempStorage.PathToExeToWeb(hotfix), TempStorage.PathToExeSetup(hotfix)) });
                    WaitForJob(() => ThreadDownload.Running);
                    Assert.That(ThreadDownload.ErrorOccurred, Is.False);

                    // A failed download onto a setup already stored keeps the stored one
                    new ThreadDownload().RunAsync(new List<FromToPair> { new FromToPair(TempStorage.PathToExeToWeb(missing), TempStorage.PathToExeSetup(hotfix)) });
                    WaitForJob(() => ThreadDownload.Running);
                    Assert.That(ThreadDownload.ErrorOccurred, Is.True);

                    new ThreadDownloadNew().RunAsync(new List<FromToPair> { new FromToPair(TempStorage.PathToExeToWeb(missing), TempStorage.PathToExeSetup(missing)) });
                    WaitForJob(() => ThreadDownloadNew.RunningThreads > 0);
                }

                Assert.That(TempStorage.ExeSetupDownloaded(hotfix), Is.True);
                Assert.That(File.ReadAllText(TempStorage.PathToExeSetup(hotfix)), Is.EqualTo("setup"));
                Assert.That(ThreadDownloadNew.ErrorOccurred, Is.True);
                Assert.That(TempStorage.ExeSetupDownloaded(missing), Is.False);
            }
            finally
            {
                TempStorage.DeleteAllTempDirs();
            }
        }
    }
}
