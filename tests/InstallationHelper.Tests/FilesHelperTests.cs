using System.IO;

using NUnit.Framework;

namespace InstallationHelper.Tests
{
    /// <summary>
    /// The helper builds paths with '\'; the tests run with MONO_IOMAP=all.
    /// </summary>
    [TestFixture]
    public class FilesHelperTests
    {
        private const string WEB_CONFIG = @"<configuration>
  <connectionStrings><add name=""CMSConnectionString"" connectionString=""Server=x;Database=CMS;User ID=a"" /></connectionStrings>
  <system.codedom><compilers><compiler language=""c#""><providerOption name=""CompilerVersion"" value=""v4.0"" /></compiler></compilers></system.codedom>
</configuration>";

        [Test]
        public void InspectsWebFolder()
        {
            using (var temp = new TempFolder())
            {
                temp.Write("web.config", WEB_CONFIG);
                temp.Write("Global.asax.cs", "public const string APP_VERSION = \"12.0.0\";");
                Directory.CreateDirectory(Path.Combine(temp.Path, "Old_App_Code"));
                Directory.CreateDirectory(Path.Combine(temp.Path, "App_Data", "Install"));

                Assert.That(CMSFilesHelper.GetConnectionString(temp.Path, out string connString, out string dbName), Is.EqualTo(CMSFilesHelper.GetConnStringEnum.Success));
                Assert.That(connString, Is.EqualTo("Server=x;Database=CMS;User ID=a"));
                Assert.That(dbName, Is.EqualTo("CMS"));

                Assert.That(CMSFilesHelper.IsWebApplication(temp.Path), Is.True);
                Assert.That(CMSFilesHelper.GetVersion(temp.Path), Is.EqualTo("12.0.0"));
                Assert.That(CMSFilesHelper.GetNetVersionString(CMSFilesHelper.GetPathToWebConfig(temp.Path)), Is.EqualTo("4.0"));

                Assert.That(CMSFilesHelper.SetHotfixVersionFile(temp.Path, 29), Is.Null);
                Assert.That(CMSFilesHelper.GetHotfixVersionFromFile(temp.Path), Is.EqualTo(29));
            }
        }

        [Test]
        public void WebProjectInfo_FindsWebProjectInSolutionFolder()
        {
            using (var temp = new TempFolder())
            {
                temp.Write(@"CMS/web.config", WEB_CONFIG);
                temp.Write(@"CMS/App_Code/Global.asax.cs", "public const string APP_VERSION = \"12.0.0\";");
                temp.Write(@"CMS/App_Data/Install/hotfix.txt", "31");

                var info = new WebProjectInfo(temp.Path);
                Assert.That(info.WebProjectPath, Is.EqualTo(Path.Combine(temp.Path, "CMS")));
                Assert.That(info.SolutionPath, Is.EqualTo(temp.Path));
                Assert.That(info.IsWebApplication, Is.False);
                Assert.That(info.Version.FullVersion, Is.EqualTo("12.0.31"));
                Assert.That(info.NetVersion, Is.EqualTo(NETVersionEnum.Net40));
            }
        }

        [Test]
        public void GetConnectionString_ReportsMissingParts()
        {
            using (var temp = new TempFolder())
            {
                Assert.That(CMSFilesHelper.GetConnectionString(temp.Path, out _, out _), Is.EqualTo(CMSFilesHelper.GetConnStringEnum.WebConfigNotFound));

                temp.Write("web.config", "<configuration><connectionStrings /></configuration>");
                Assert.That(CMSFilesHelper.GetConnectionString(temp.Path, out _, out _), Is.EqualTo(CMSFilesHelper.GetConnStringEnum.ConnStringNotFound));
            }
        }
    }
}
