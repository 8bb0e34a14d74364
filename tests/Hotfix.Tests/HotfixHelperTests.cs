using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using CMS.DataEngine;

using InstallationHelper;

using NUnit.Framework;

using UpgradeHelper;

namespace Hotfix.Tests
{
    [TestFixture]
    public class HotfixHelperTests
    {
        /// <summary>
        /// Connection that records the queries and answers from the given values.
        /// </summary>
        private class RecordingConnection : IDataConnection
        {
            public readonly List<string> Queries = new List<string>();
            public Queue<int> RowCounts = new Queue<int>();
            public string Schema;

            public int ExecuteNonQuery(string queryText, QueryTypeEnum queryType = QueryTypeEnum.SQLQuery)
            {
                Queries.Add(queryText);
                return RowCounts.Count > 0 ? RowCounts.Dequeue() : 0;
            }

            public object ExecuteScalar(string queryText, QueryTypeEnum queryType = QueryTypeEnum.SQLQuery)
            {
                return Schema;
            }
        }


        private static object CallPrivate(string name, params object[] args)
        {
            return typeof(HotfixHelper).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }


        [Test]
        public void GetAvailableItems_TakesTheNonEmptyPackageFolders_AndInstallableItemsAddSourceOnlyForSourceCode()
        {
            using (var run = new HotfixRun())
            {
                new HotfixInstaller(run.Package, new InstallationPathProvider());
                Directory.CreateDirectory(Path.Combine(run.Package, "Azure"));

                Assert.That(HotfixHelper.GetAvailableItems(run.Package), Is.EqualTo(HotFixItemsEnum.CMS | HotFixItemsEnum.SQLScript));
                Assert.That(HotfixHelper.GetInstallableItems(run.Site), Is.EqualTo(HotFixItemsEnum.SQLScript | HotFixItemsEnum.CMS | HotFixItemsEnum.SetupFiles));

                Directory.CreateDirectory(Path.Combine(run.Site, "DataEngine"));
                Assert.That(HotfixHelper.GetInstallableItems(run.Web), Is.EqualTo(HotFixItemsEnum.SQLScript | HotFixItemsEnum.CMS | HotFixItemsEnum.SetupFiles | HotFixItemsEnum.Source));
            }
        }


        [Test]
        public void GetPathsAndDllPaths_MapThePackageFoldersToTheInstance()
        {
            using (var run = new HotfixRun())
            {
                new HotfixInstaller(run.Package, new InstallationPathProvider());
                HotfixRun.Write(Path.Combine(run.Package, "DLLs", "Net46", "MVC", "CMS.Mvc.dll"), "");
                var site = new WebProjectInfo(run.Site);

                var paths = HotfixHelper.GetPaths(HotFixItemsEnum.CMS | HotFixItemsEnum.SQLScript | HotFixItemsEnum.SetupFiles, run.Package, run.Site, false);
                Assert.That(paths.Select(p => p.FromPath), Is.EqualTo(new[] { Path.Combine(run.Package, "CMS"), Path.Combine(run.Package, "SQL") }));
                Assert.That(paths[1].ToPath, Is.EqualTo(Path.Combine(run.Site, @"CMS\App_Data\Install\SQL")));

                var dlls = HotfixHelper.GetDllPaths(VersionEnum.Net46, run.Package, site).Select(p => p.FromPath.Substring(run.Package.Length) + " > " + p.ToPath.Substring(run.Site.Length)).ToList();
                Assert.That(dlls, Is.EqualTo(new[] { "/DLLs/Net46 > /CMS\\bin", "/DLLs/Net46 > /Lib", "/DLLs/Net46/MVC > /CMS\\bin", "/DLLs/Net46/MVC > /Lib/MVC" }));
                Assert.That(HotfixHelper.GetDllPaths(VersionEnum.Net45, run.Package, site), Is.Null);
                Assert.That(HotfixHelper.GetDllPaths(null, run.Package, site), Is.Null);
            }
        }


        [Test]
        public void ValidateTargetPath_DeploymentMode_CreatesANewFolderAndRefusesAFullOne()
        {
            using (var run = new HotfixRun())
            {
                new HotfixInstaller(run.Package, new InstallationPathProvider()) { DeploymentMode = true };
                string target = Path.Combine(run.Root, "deploy");

                Assert.That(HotfixHelper.ValidateTargetPath(target, "test", null), Is.Null);
                Assert.That(Directory.Exists(target), Is.True);
                Assert.That(HotfixHelper.ValidateTargetPath(run.Site, "test", null).Message, Is.EqualTo("The deployment folder " + run.Site + " is not empty."));
            }
        }


        [Test]
        public void ValidateTargetPath_UpgradeOfTheSameVersion_IsRefused()
        {
            using (var run = new HotfixRun())
            {
                new HotfixInstaller(run.Package, new InstallationPathProvider());
                HotfixRun.WriteDll(Path.Combine(run.Web, "bin", "CMS.DataEngine.dll"), "9.0.0.0");

                var result = HotfixHelper.ValidateTargetPath(run.Site, "test", null);

                Assert.That(result.Message, Is.EqualTo("The web project already has the version of the upgrade."));
                Assert.That(result.Status, Is.EqualTo(ValidationStatusEnum.Fatal));
            }
        }


        [Test]
        public void GetSourceVersion_ReadsTheVersionFromTheScriptNames()
        {
            using (var run = new HotfixRun())
            {
                new HotfixInstaller(run.Package, new InstallationPathProvider());
                Assert.That(HotfixFilesHelper.GetSourceVersion().MainVersion, Is.EqualTo("9.0"));

                File.Delete(Path.Combine(run.Package, "SQL", "upgrade_9_0.sql"));
                HotfixRun.Write(Path.Combine(run.Package, "SQL", "hotfix_82_45.sql"), "");
                CMSVersion version = HotfixFilesHelper.GetSourceVersion();
                Assert.That(version.MainVersion + "." + version.Hotfix, Is.EqualTo("8.2.45"));
            }
        }


        [Test]
        public void PreparedQueryParts_SplitOnGoAndRewriteSchemaAndCulture()
        {
            using (var run = new HotfixRun())
            {
                string script = HotfixRun.Write(Path.Combine(run.Root, "script.sql"),
                    "SET @cultureCode = 'en-US';\nGO\nSELECT * FROM [dbo].A JOIN dbo.B ON (dbo.C.X = 1) WHERE xdbo.D = 1\nGO\n");
                var connection = new RecordingConnection { Schema = "custom" };

                var parts = (IList<string>)CallPrivate("GetPreparedQueryParts", script, "cs-CZ", connection);

                Assert.That(parts, Is.EqualTo(new[] { "SET @cultureCode = 'cs-CZ';\n", "SELECT * FROM [custom].A JOIN [custom].B ON ([custom].C.X = 1) WHERE xdbo.D = 1\n" }));

                connection.Schema = null;
                parts = (IList<string>)CallPrivate("GetPreparedQueryParts", script, null, connection);
                Assert.That(parts[1], Does.StartWith("SELECT * FROM [dbo].A JOIN dbo.B"));
                Assert.That(parts[0], Does.Contain("'en-US'"));
            }
        }


        [Test]
        public void RunSQLCommand_RepeatsTheLoopBodyUntilNoRowIsAffected()
        {
            var connection = new RecordingConnection { RowCounts = new Queue<int>(new[] { 10, 3, 0 }) };

            CallPrivate("RunSQLCommand", "before\n--#CMSBeginLoop\nDELETE TOP (10) FROM T\n--#CMSEndLoop\nafter", connection);
            Assert.That(connection.Queries, Is.EqualTo(Enumerable.Repeat("\nDELETE TOP (10) FROM T\n", 3)));

            connection.Queries.Clear();
            CallPrivate("RunSQLCommand", "UPDATE T SET A = 1", connection);
            Assert.That(connection.Queries, Is.EqualTo(new[] { "UPDATE T SET A = 1" }));
        }
    }
}
