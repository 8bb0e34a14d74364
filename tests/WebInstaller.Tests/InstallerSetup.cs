using System;
using System.IO;

using NUnit.Framework;

namespace WebInstaller.Tests
{
    /// <summary>
    /// The web project that the installer ships (folder CMS beside the installer, here beside the
    /// tests) and an IIS stand-in configuration with the site "Default Web Site", made per test.
    /// </summary>
    public abstract class InstallerSetup
    {
        protected string TempDir;
        protected string ConfigDir;
        protected string SourceDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CMS");


        [SetUp]
        public void CreateWebProjectAndIIS()
        {
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            TempDir = Path.Combine(Path.GetTempPath(), "wi_" + Guid.NewGuid().ToString("N"));
            ConfigDir = Path.Combine(TempDir, "iis");
            Directory.CreateDirectory(ConfigDir);
            File.WriteAllText(Path.Combine(ConfigDir, "applicationHost.config"),
                "<configuration><system.applicationHost><applicationPools /><sites><site name=\"Default Web Site\" id=\"1\"><application path=\"/\" /></site></sites></system.applicationHost></configuration>");
            Environment.SetEnvironmentVariable("IIS_CONFIG_DIR", ConfigDir);

            if (Directory.Exists(SourceDir))
            {
                Directory.Delete(SourceDir, true);
            }
            WriteFile("web.config", "<configuration><appSettings /><connectionStrings /></configuration>");
            WriteFile("Default.aspx", "<%@ Page %>");
            WriteFile("App_Data/Install/Components/templ_BlankSite/App_Data/Templates/BlankSite.zip", "blank");
            WriteFile("App_Data/Install/Components/mod_blogs/CMSModules/Blogs/Blog.ascx", "blog");
            WriteFile("App_Data/Install/Components/ui_english/CMSResources/en-US.resx", "<root />");
        }


        [TearDown]
        public void DeleteFolders()
        {
            Directory.Delete(TempDir, true);
            Directory.Delete(SourceDir, true);
        }


        private void WriteFile(string relativePath, string text)
        {
            string path = Path.Combine(SourceDir, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }


        protected string ApplicationHost()
        {
            return File.ReadAllText(Path.Combine(ConfigDir, "applicationHost.config"));
        }
    }
}
