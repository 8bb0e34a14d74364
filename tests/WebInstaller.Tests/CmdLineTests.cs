using System;
using System.IO;

using NUnit.Framework;

namespace WebInstaller.Tests
{
    /// <summary>
    /// The command line as the program starts it: help, file hashes and the silent installation.
    /// </summary>
    [TestFixture]
    public class CmdLineTests : InstallerSetup
    {
        private static string Run(params string[] args)
        {
            TextWriter original = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Program.Main(args);
            }
            finally
            {
                Console.SetOut(original);
            }
            return output.ToString();
        }


        [Test]
        public void HelpListsTheParameters()
        {
            StringAssert.Contains(" -s <file>  XML file", Run("/?"));
        }


        [Test]
        public void HashesListEveryFileRelativeToTheSearchPath()
        {
            string src = Path.Combine(TempDir, "src");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "beta");
            string output = Path.Combine(TempDir, "hashes.txt");

            StringAssert.Contains("Done", Run("-g", output, src + "/"));

            CollectionAssert.AreEquivalent(new[] { "/a.txt:" + "alpha".GetHashCode(), "/sub/b.txt:" + "beta".GetHashCode() }, File.ReadAllLines(output));
        }


        [Test]
        public void HashesWithoutPathsShowTheHelp()
        {
            StringAssert.Contains("Parameters:", Run("-g"));
        }


        [Test]
        public void MissingSettingsFileIsReported()
        {
            Assert.AreEqual(ResHelper.GetString("main.xmlfilemissing"), Run("-s", Path.Combine(TempDir, "none.xml")).Trim());
        }


        [Test]
        public void SilentInstallCopiesTheProjectAndCreatesTheVirtualDirectory()
        {
            string target = Path.Combine(TempDir, "Demo");
            string settings = Path.Combine(TempDir, "settings.xml");
            File.WriteAllText(settings,
                "<SilentInstall>" +
                "<Silent Log=\"true\" LogFile=\"" + Path.Combine(TempDir, "setup.log") + "\" ShowProgress=\"Console\" />" +
                "<IIS Location=\"LocalIIS\" AppPool=\"Classic\" Website=\"Default Web Site\" TargetFolder=\"" + target + "\" />" +
                "<WebTemplates><Item Name=\"templ_BlankSite\" /></WebTemplates>" +
                "<UICultures><Item Name=\"ui_english\" /></UICultures>" +
                "</SilentInstall>");

            string output = Run("-s", settings);

            StringAssert.Contains(ResHelper.GetString("installer.donesuccessfully"), output);
            FileAssert.Exists(Path.Combine(target, "Default.aspx"));
            FileAssert.Exists(Path.Combine(target, "App_Data", "Templates", "BlankSite.zip"));
            FileAssert.DoesNotExist(Path.Combine(target, "CMSModules", "Blogs", "Blog.ascx"));
            DirectoryAssert.DoesNotExist(Path.Combine(target, "App_Data", "Install", "Components"));
            Assert.AreEqual("core;db;templ_BlankSite;ui_english", File.ReadAllText(Path.Combine(target, "App_Data", "Install", "components.txt")));
            StringAssert.Contains("key=\"CMSApplicationName\" value=\"Demo\"", File.ReadAllText(Path.Combine(target, "web.config")));
            StringAssert.Contains("path=\"/Demo\"", ApplicationHost());
            StringAssert.Contains("managedPipelineMode=\"Classic\"", ApplicationHost());
            StringAssert.Contains(ResHelper.GetString("installer.donesuccessfully"), File.ReadAllText(Path.Combine(TempDir, "setup.log")));
        }


        [Test]
        public void SilentModificationAddsAndRemovesComponents()
        {
            string target = Path.Combine(TempDir, "Demo");
            string settings = Path.Combine(TempDir, "settings.xml");
            string iis = "<Silent ShowProgress=\"Console\" /><IIS Location=\"{0}\" Website=\"Default Web Site\" TargetFolder=\"" + target + "\" />";
            File.WriteAllText(settings, "<SilentInstall>" + String.Format(iis, "LocalIIS") + "<WebTemplates><Item Name=\"templ_BlankSite\" /></WebTemplates></SilentInstall>");
            Run("-s", settings);
            File.WriteAllText(settings, "<SilentInstall>" + String.Format(iis, "ModifyInstallation") + "<Modules><Item Name=\"mod_blogs\" /></Modules></SilentInstall>");

            StringAssert.Contains(ResHelper.GetString("installer.modifyingmainprojectfinished"), Run("-s", settings));

            FileAssert.Exists(Path.Combine(target, "CMSModules", "Blogs", "Blog.ascx"));
            FileAssert.DoesNotExist(Path.Combine(target, "App_Data", "Templates", "BlankSite.zip"));
            Assert.AreEqual("core;db;mod_blogs", File.ReadAllText(Path.Combine(target, "App_Data", "Install", "components.txt")));
        }


        [Test]
        public void SilentInstallStopsOnAnUnknownComponent()
        {
            string settings = Path.Combine(TempDir, "settings.xml");
            File.WriteAllText(settings,
                "<SilentInstall><Silent ShowProgress=\"Console\" />" +
                "<IIS Website=\"Default Web Site\" TargetFolder=\"" + Path.Combine(TempDir, "Demo") + "\" />" +
                "<Modules><Item Name=\"mod_unknown\" /></Modules></SilentInstall>");

            StringAssert.Contains(ResHelper.GetString("main.validationmodulesfailed"), Run("-s", settings));
            DirectoryAssert.DoesNotExist(Path.Combine(TempDir, "Demo"));
        }
    }
}
