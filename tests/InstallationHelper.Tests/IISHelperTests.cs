using System;
using System.IO;
using System.Linq;

using NUnit.Framework;

using WinAppFoundation;

namespace InstallationHelper.Tests
{
    /// <summary>
    /// Runs IISHelper against the Microsoft.Web.Administration stand-in, whose applicationHost.config lies
    /// in the folder named by IIS_CONFIG_DIR.
    /// </summary>
    [TestFixture]
    public class IISHelperTests
    {
        private TempFolder mTemp;
        private string mPreviousConfigDir;

        [SetUp]
        public void SetUp()
        {
            mTemp = new TempFolder();
            mTemp.Write("applicationHost.config", @"<configuration><system.applicationHost>
  <applicationPools><add name=""DefaultAppPool"" /></applicationPools>
  <sites><site name=""Default Web Site"" id=""1""><application path=""/""><virtualDirectory path=""/"" physicalPath=""" + mTemp.Path + @""" /></application>
    <bindings><binding protocol=""http"" bindingInformation=""*:8080:"" /></bindings></site></sites>
</system.applicationHost></configuration>");
            mPreviousConfigDir = Environment.GetEnvironmentVariable("IIS_CONFIG_DIR");
            Environment.SetEnvironmentVariable("IIS_CONFIG_DIR", mTemp.Path);
        }

        [TearDown]
        public void TearDown()
        {
            Environment.SetEnvironmentVariable("IIS_CONFIG_DIR", mPreviousConfigDir);
            mTemp.Dispose();
        }

        [Test]
        public void CreateVDIIS7_CreatesApplicationWithPool()
        {
            string webPath = Path.Combine(mTemp.Path, "cms");
            IISHelper.CreateVDIIS7("Default Web Site", webPath, "cms", true, true, "v4.0");
            // A second pool of the same name gets a numbered one.
            IISHelper.CreateVDIIS7("Default Web Site", Path.Combine(mTemp.Path, "cms2"), "cms2", true, false, "v4.0");

            Assert.That(Directory.Exists(webPath), Is.True);
            Assert.That(IISHelper.VirtualDirectoryExistIIS7("CMS", "Default Web Site"), Is.True);
            Assert.That(IISHelper.GetVirtualDirectoryNameForIIS7("cms", "Default Web Site"), Is.Not.EqualTo("cms"));
            Assert.That(IISHelper.GetAppPoolMode("Default Web Site", "/cms"), Is.EqualTo(InstallerAppPoolEnum.Classic));
            Assert.That(IISHelper.GetAppPoolMode("Default Web Site", "/cms2"), Is.EqualTo(InstallerAppPoolEnum.Integrated));

            var sites = IISHelper.GetWebSites(null);
            Assert.That(sites.Rows.Count, Is.EqualTo(1));
            Assert.That(sites.Rows[0]["SiteName"], Is.EqualTo("Default Web Site"));
            Assert.That(IISHelper.Ports["Default Web Site"], Is.EqualTo("8080"));

            // The IIS manager of WinAppFoundation reads the same configuration.
            using (var manager = new IISManager())
            {
                Assert.That(manager.GetApplicationForDirectory(webPath, out WebSite site)?.Path, Is.EqualTo("/cms"));
                Assert.That(site.Name, Is.EqualTo("Default Web Site"));
                Assert.That(manager.IISDirectory, Is.EqualTo(mTemp.Path));
            }

            IISHelper.DeleteVDIIS7("Default Web Site", "cms");
            Assert.That(IISHelper.VirtualDirectoryExistIIS7("cms", "Default Web Site"), Is.False);
        }

        [Test]
        public void GetAppPoolMode_UnknownSiteOrApplication()
        {
            Assert.Throws<IISSiteNotFoundException>(() => IISHelper.GetAppPoolMode("None", "/cms"));
            Assert.Throws<IISApplicationNotFoundException>(() => IISHelper.GetAppPoolMode("Default Web Site", "/none"));
        }
    }
}
