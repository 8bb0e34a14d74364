using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

using NUnit.Framework;

namespace Hotfix.Tests
{
    [TestFixture]
    public class CmdLineTests
    {
        /// <summary>
        /// Starts the program from a copy beside the package, as a user would, checks its exit code and returns what it prints.
        /// </summary>
        private static string Run(HotfixRun run, int exitCode, params string[] args)
        {
            foreach (string file in Directory.GetFiles(TestContext.CurrentContext.TestDirectory).Where(f => f.EndsWith(".dll") || Path.GetFileName(f).StartsWith("Hotfix.exe")))
            {
                File.Copy(file, Path.Combine(Path.GetDirectoryName(run.ExePath), Path.GetFileName(file)), true);
            }

            var start = new ProcessStartInfo("mono", "\"" + run.ExePath + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.That(process.ExitCode, Is.EqualTo(exitCode), output);
                return output;
            }
        }


        [Test]
        public void Help_PrintsUsageAndLeavesTheTargetAlone()
        {
            using (var run = new HotfixRun())
            {
                string output = Run(run, 0, run.Site, "/?");

                Assert.That(output, Does.StartWith("Hotfix.exe <path>"));
                Assert.That(File.ReadAllText(Path.Combine(run.Web, "Default.aspx")), Is.EqualTo("original page"));
            }
        }


        [Test]
        public void Run_OnFolderWithoutInstance_PrintsTheValidationMessageAndFails()
        {
            using (var run = new HotfixRun())
            {
                string folder = HotfixRun.Write(Path.Combine(run.Root, "other", "readme.txt"), "x");

                Assert.That(Run(run, 1, Path.GetDirectoryName(folder)), Does.StartWith("The folder holds no installed CMS web project."));
                Assert.That(Run(run, 1, Path.Combine(run.Root, "missing")), Does.StartWith("The folder does not exist."));
            }
        }


        [Test]
        public void Run_AppliesThePackageBesideTheProgramToTheInstance()
        {
            using (var run = new HotfixRun())
            {
                string output = Run(run, 0, run.Site);

                // Files: unchanged ones replaced, new ones added, changed ones kept with the package's copy as *.new, obsolete ones deleted
                Assert.That(File.ReadAllText(Path.Combine(run.Web, "Default.aspx")), Is.EqualTo("new page"));
                Assert.That(File.ReadAllText(Path.Combine(run.Web, "Added.aspx")), Is.EqualTo("added page"));
                Assert.That(File.ReadAllText(Path.Combine(run.Web, "Custom.aspx")), Is.EqualTo("changed by the user"));
                Assert.That(File.ReadAllText(Path.Combine(run.Web, "Custom.aspx.new")), Is.EqualTo("new custom page"));
                Assert.That(File.Exists(Path.Combine(run.Web, "Obsolete.aspx")), Is.False);
                Assert.That(output, Does.Contain(Path.Combine(run.Web, "Custom.aspx")));
                Assert.That(File.ReadAllText(Path.Combine(run.Web, "App_Data", "Install", "hotfix.txt")), Is.EqualTo("0"));

                // Libraries replaced in bin and Lib; the project and the solution folder list them
                Assert.That(FileVersionInfo.GetVersionInfo(Path.Combine(run.Web, "bin", "CMS.DataEngine.dll")).FileMajorPart, Is.EqualTo(9));
                Assert.That(File.Exists(Path.Combine(run.Site, "Lib", "CMS.DataEngine.dll")), Is.True);
                Assert.That(File.ReadAllText(Path.Combine(run.Web, "CMSApp.csproj")), Does.Contain("Include=\"Added.aspx\"").And.Contain("Include=\"Default.aspx\""));
                Assert.That(File.ReadAllText(Path.Combine(run.Site, "WebApp.sln")), Does.Contain("Lib\\CMS.DataEngine.dll = Lib\\CMS.DataEngine.dll"));

                // web.config transformed, salt added; the application is back online
                string webConfig = File.ReadAllText(Path.Combine(run.Web, "web.config"));
                Assert.That(webConfig, Does.Contain("key=\"CMSUpgraded\" value=\"9.0\"").And.Contain("debug=\"true\"").And.Contain("CMSHashStringSalt"));
                Assert.That(Directory.GetFiles(run.Web, "app_offline.htm*", SearchOption.TopDirectoryOnly), Is.Empty);
            }
        }


        [TestCase(true)]
        [TestCase(false)]
        public void Run_OnWebSiteProject_ConvertsThePackageAndRunsToTheEnd(bool upgrade)
        {
            using (var run = new HotfixRun())
            {
                // A web site project has no Old_App_Code; a hotfix package of 8.2 has no upgrade list
                Directory.Delete(Path.Combine(run.Web, "Old_App_Code"));
                HotfixRun.Write(Path.Combine(run.Web, "App_Code", "Global.asax.cs"), "original global");
                HotfixRun.Write(Path.Combine(run.Web, "App_Code", "Helper.cs"), "original helper");
                if (!upgrade)
                {
                    File.Delete(Path.Combine(run.Package, "upgrade.xml"));
                    File.Move(Path.Combine(run.Package, "SQL", "upgrade_9_0.sql"), Path.Combine(run.Package, "SQL", "hotfix_82_5.sql"));
                }

                string output = Run(run, 0, run.Site);

                Assert.That(output, Does.Contain("Conversion finished."));
                Assert.That(File.ReadAllText(Path.Combine(run.Web, "Default.aspx")), Is.EqualTo("new page"));
                Assert.That(File.Exists(Path.Combine(run.Web, "Default.aspx.new")), Is.False);
                Assert.That(File.ReadAllText(Path.Combine(run.Web, "Custom.aspx.new")), Is.EqualTo("new custom page"));
                // Files the conversion moves into App_Code keep their checksums
                Assert.That(File.ReadAllText(Path.Combine(run.Web, "App_Code", "Global.asax.cs")), Is.EqualTo("new global"));
                Assert.That(File.ReadAllText(Path.Combine(run.Web, "App_Code", "Helper.cs")), Is.EqualTo("new helper"));
                Assert.That(Directory.GetFiles(run.Web, "*.cs.new", SearchOption.AllDirectories), Is.Empty);
                Assert.That(File.Exists(Path.Combine(run.Web, "Obsolete.aspx")), Is.EqualTo(!upgrade));
                Assert.That(Directory.GetFiles(run.Web, "app_offline.htm*", SearchOption.TopDirectoryOnly), Is.Empty);
            }
        }
    }
}
