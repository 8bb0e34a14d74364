using System.IO;
using System.Xml.Serialization;

using NUnit.Framework;

namespace UpgradeHelper.Tests
{
    [TestFixture]
    public class PackageInfoTests
    {
        private static T Deserialize<T>(string xml)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }


        [Test]
        public void SeparationList_GivesItemsOfAVersionAndOfTheVersionItLeadsTo()
        {
            var list = Deserialize<SeparationItemsList>(
@"<SeparationItemsList>
  <VersionInfo Version=""11.0"" NextVersion=""12.0"">
    <SeparationItem Name=""Forums"" Check=""CMS\CMSModules\Forums"" />
  </VersionInfo>
  <VersionInfo Version=""12.0"" NextVersion=""13.0"">
    <SeparationItem Name=""Forums"" Check=""CMS\CMSModules\Forums"">
      <File Path=""CMS\App_Code\Forums.cs"" />
      <Folder Path=""CMS\CMSModules\Forums"" />
    </SeparationItem>
  </VersionInfo>
</SeparationItemsList>");

            VersionInfo current = list.GetVersionInfo("11.0");
            Assert.AreEqual(@"CMS\CMSModules\Forums", current.SeparationItems[0].Check);

            SeparationItem next = list.GetVersionInfo(current.NextVersion).GetSeparationInfo("forums");
            Assert.AreEqual(@"CMS\App_Code\Forums.cs", next.Files[0].Path);
            Assert.AreEqual(@"CMS\CMSModules\Forums", next.Folders[0].Path);
            Assert.IsNull(list.GetVersionInfo("13.0"));
            Assert.IsNull(current.GetSeparationInfo("Ecommerce"));
        }


        [Test]
        public void UpgradeAndScriptLists_AreReadFromThePackageXml()
        {
            var upgrade = Deserialize<UpgradeItemsList>(
@"<UpgradeItemsList>
  <SourceItemsToRemove><Item>CMS\Old.aspx</Item></SourceItemsToRemove>
  <UpdateItems>
    <UpdateInfo>
      <Filename>web.config</Filename>
      <ReplaceItems><ReplaceItem><ReplaceFrom>v11</ReplaceFrom><ReplaceTo>v12</ReplaceTo></ReplaceItem></ReplaceItems>
    </UpdateInfo>
  </UpdateItems>
</UpgradeItemsList>");
            var scripts = Deserialize<SQLSettings>(
@"<SQLSettings><Scripts><SQLScript><SQLFileName>Upgrade.sql</SQLFileName><ConnectionStringName>CMSConnectionString</ConnectionStringName><SQLLaunchOrder>2</SQLLaunchOrder></SQLScript></Scripts></SQLSettings>");

            Assert.AreEqual(@"CMS\Old.aspx", upgrade.SourceItemsToRemove[0]);
            Assert.AreEqual("web.config", upgrade.UpdateItems[0].Filename);
            Assert.AreEqual("v12", upgrade.UpdateItems[0].ReplaceItems[0].ReplaceTo);
            Assert.AreEqual("Upgrade.sql", scripts.Scripts[0].SQLFileName);
            Assert.AreEqual(2, scripts.Scripts[0].SQLLaunchOrder);
        }
    }
}
