using System;
using System.Diagnostics;
using System.IO;

using NUnit.Framework;

namespace WinInstallerHelper.Tests
{
    [TestFixture]
    public class SystemMacrosTests
    {
        [Test]
        public void ResolveMacros_ReplacesMacrosIgnoringCaseThenEnvironmentVariables()
        {
            Environment.SetEnvironmentVariable("SETUP_TEST_VAR", "env");

            string resolved = SystemMacros.ResolveMacros("Log_{%MACHINE%}_{%username%}_{%Date%}_%SETUP_TEST_VAR%.txt");

            Assert.AreEqual(String.Format("Log_{0}_{1}_{2}_env.txt", Environment.MachineName, Environment.UserName, DateTime.Now.ToString("yyyy-MM-dd")), resolved);
        }


        [Test]
        public void ResolveMacros_TakesVersionsFromDataEngineLibraryBesideTheAssembly()
        {
            string folder = Path.GetDirectoryName(typeof(SystemMacros).Assembly.Location);
            string source = typeof(ICSharpCode.SharpZipLib.Zip.ZipFile).Assembly.Location;
            string dataEngine = Path.Combine(folder, "CMS.DataEngine.dll");
            File.Copy(source, dataEngine, true);
            try
            {
                FileVersionInfo version = FileVersionInfo.GetVersionInfo(source);

                Assert.AreEqual(version.FileBuildPart + "." + version.FilePrivatePart + " " + version.FileVersion.Trim(),
                    SystemMacros.ResolveMacros("{%shortversion%} {%LongVersion%}"));
            }
            finally
            {
                File.Delete(dataEngine);
            }
        }
    }
}
