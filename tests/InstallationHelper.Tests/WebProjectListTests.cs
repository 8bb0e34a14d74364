using System;
using System.IO;

using NUnit.Framework;

using WinAppFoundation;

namespace InstallationHelper.Tests
{
    [TestFixture]
    public class WebProjectListTests
    {
        [Test]
        public void SaveList_LoadList_KeepsItems()
        {
            using (var temp = new TempFolder())
            {
                string file = Path.Combine(temp.Path, "sites.xml");
                Guid guid = Guid.NewGuid();
                var list = new WebProjectList();
                list.AddItem(guid, "http://localhost/x", "site1", "12.0", new DateTime(2020, 1, 2, 3, 4, 5), @"C:\inetpub\x", 5, NETVersionEnum.Net40, true);
                list.AddItem(Guid.NewGuid(), "http://localhost/y", "site2", "12.0", DateTime.Now, @"C:\inetpub\y", 3, true, @"C:\instances\y", null);
                Assert.That(list.SaveList(file), Is.Null);

                var loaded = new WebProjectList(file);
                Assert.That(loaded.Items.Count, Is.EqualTo(2));
                WebProjectItem item = loaded.SelectItem(guid);
                Assert.That(item.Name, Is.EqualTo("site1"));
                Assert.That(item.CurrentHotfix, Is.EqualTo(5));
                Assert.That(item.NetVersion, Is.EqualTo(NETVersionEnum.Net40));
                Assert.That(item.Registered, Is.EqualTo(new DateTime(2020, 1, 2, 3, 4, 5)));

                // The instance path is read into its own field and leaves the name alone.
                Assert.That(loaded.Items[1].Name, Is.EqualTo("site2"));
                Assert.That(loaded.Items[1].InstancePath, Is.EqualTo(@"C:\instances\y"));
                Assert.That(loaded.SelectHotfixItems("12.0", 4, null, null).Count, Is.EqualTo(1));
            }
        }

        [Test]
        public void LoadList_ReadsNetVersionSavedAsNumber()
        {
            using (var temp = new TempFolder())
            {
                string file = temp.Write("sites.xml", "<sites>\n <item>\n  <guid>" + Guid.NewGuid() + "</guid>\n  <url>u</url>\n  <name>n</name>\n  <version>12.0</version>\n  <path>p</path>\n  <created>2020-01-02T03:04:05</created>\n  <hotfix>1</hotfix>\n  <netversion>4</netversion>\n  <showlist>0</showlist>\n </item>\n</sites>");
                var item = new WebProjectList(file).Items[0];
                Assert.That(item.NetVersion, Is.EqualTo(NETVersionEnum.Net35));
                Assert.That(item.ShowList, Is.False);
            }
        }

        [Test]
        public void GetTable_UnknownColumnKeepsLaterColumnsInPlace()
        {
            var list = new WebProjectList();
            list.AddItem(Guid.NewGuid(), "http://localhost/x", "site1", "12.0", DateTime.Now, "p", 0, NETVersionEnum.None, true);

            var table = list.GetTable(new[] { WebProjectList.COL_SELECTION, WebProjectList.COL_NAME });
            Assert.That(table.Rows[0][WebProjectList.COL_NAME], Is.EqualTo("site1"));
        }

        [Test]
        public void DeleteInstance_RemovesItemsOfTheSamePath()
        {
            var list = new WebProjectList();
            Guid first = Guid.NewGuid();
            list.AddItem(first, "u1", "a", "12.0", DateTime.Now, @"C:\web", 0, NETVersionEnum.None, true);
            list.AddItem(Guid.NewGuid(), "u2", "b", "12.0", DateTime.Now, @"c:\WEB", 0, NETVersionEnum.None, true);
            list.AddItem(Guid.NewGuid(), "u3", "c", "12.0", DateTime.Now, @"C:\other", 0, NETVersionEnum.None, true);

            list.DeleteInstance(first);
            Assert.That(list.Items.Count, Is.EqualTo(1));
            Assert.That(list.Items[0].Name, Is.EqualTo("c"));
        }
    }
}
