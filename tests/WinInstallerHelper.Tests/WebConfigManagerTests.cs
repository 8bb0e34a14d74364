using System.IO;

using NUnit.Framework;

namespace WinInstallerHelper.Tests
{
    [TestFixture]
    public class WebConfigManagerTests
    {
        private const string WEB_CONFIG =
@"<?xml version=""1.0""?>
<configuration xmlns=""http://schemas.microsoft.com/.NET/Configuration/V2.0"">
  <appSettings>
    <add key=""CMSApplicationGUID"" value=""g1"" />
  </appSettings>
  <connectionStrings>
    <add name=""CMSConnectionString"" connectionString=""Server=x;Database=CMS"" />
  </connectionStrings>
  <system.web>
    <httpHandlers />
  </system.web>
  <system.webServer>
    <modules />
    <handlers />
  </system.webServer>
</configuration>";

        private string mPath;


        [SetUp]
        public void SetUp()
        {
            mPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".config");
            File.WriteAllText(mPath, WEB_CONFIG);
        }


        [TearDown]
        public void TearDown()
        {
            File.Delete(mPath);
        }


        [Test]
        public void EditedConfig_IsSavedAndReadBack()
        {
            var manager = new WebConfigManager();
            manager.LoadConfig(mPath);

            Assert.AreEqual("Server=x;Database=CMS", manager.GetConnectionString("CMSConnectionString"));
            Assert.IsTrue(manager.SetSettingsValue("CMSApplicationGUID", "g2"));
            Assert.IsTrue(manager.SetSettingsValue("CMSNew", "v"));
            Assert.IsTrue(manager.SetConnectionString("CMSConnectionString", "Server=y;Database=Other"));
            Assert.IsTrue(manager.SetHandlers("add", "GetResource", "GetResource.ashx", "GET", "CMS.Handler", "integratedMode"));
            Assert.IsTrue(manager.SetHttpHandlers("add", "GET", "GetResource.ashx", "false", "CMS.Handler"));
            Assert.IsTrue(manager.SetWebServerModules("add", "CMSModule", "CMS.Module", null));
            manager.SaveConfig(mPath);

            var reloaded = new WebConfigManager();
            reloaded.LoadConfig(mPath);
            Assert.AreEqual("g2", reloaded.GetSettingsElement("CMSApplicationGUID"));
            Assert.AreEqual("v", reloaded.GetSettingsElement("CMSNew"));
            Assert.AreEqual("Server=y;Database=Other", reloaded.GetConnectionString("CMSConnectionString"));

            string saved = File.ReadAllText(mPath);
            StringAssert.Contains(@"<httpHandlers>
      <add path=""GetResource.ashx"" verb=""GET"" type=""CMS.Handler"" validate=""false"" />", saved);
            StringAssert.Contains(@"<handlers>
      <add name=""GetResource"" preCondition=""integratedMode"" verb=""GET"" path=""GetResource.ashx"" type=""CMS.Handler"" />", saved);
            StringAssert.Contains(@"<add name=""CMSModule"" type=""CMS.Module"" />", saved);
        }


        [Test]
        public void RemovedEntries_AreGoneAndMissingOnesReportFalse()
        {
            var manager = new WebConfigManager();
            manager.LoadConfig(mPath);

            Assert.IsTrue(manager.RemoveSettingsElement("CMSApplicationGUID"));
            Assert.IsTrue(manager.RemoveConnectionString("CMSConnectionString"));
            Assert.IsNull(manager.GetSettingsElement("CMSApplicationGUID"));
            Assert.IsNull(manager.GetConnectionString("CMSConnectionString"));
            Assert.IsFalse(manager.RemoveSettingsElement("CMSApplicationGUID"));
            Assert.IsFalse(manager.RemoveHandlers("add", "Missing"));
        }
    }
}
