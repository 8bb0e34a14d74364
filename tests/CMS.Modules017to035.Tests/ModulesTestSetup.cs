using System;
using System.IO;

using CMS.Base;
using CMS.DataEngine;
using CMS.Localization;
using CMS.WebApi;

using NUnit.Framework;

namespace CMS.Modules017to035.Tests
{
    /// <summary>Starts the CMS application as a host does, on the test database with the shipped schema.</summary>
    [SetUpFixture]
    public class ModulesTestSetup
    {
        [OneTimeSetUp]
        public void StartApplication()
        {
            ConnectionHelper.ConnectionString = Environment.GetEnvironmentVariable("CMS_MODULES017TO035_TEST_CONNECTION_STRING") ?? "Host=127.0.0.1;Port=5432;Database=cms_modules017to035_tests;Username=cms;Password=cms";
            ConnectionHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(TestContext.CurrentContext.TestDirectory, "CMS.sql")), null);

            // The application runs as a web site rooted in the test directory, so the requests of the tests are its current requests
            SystemContext.IsWebSite = true;
            AppDomain.CurrentDomain.SetData(".appPath", TestContext.CurrentContext.TestDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");

            // Loading the assemblies of the parts first lets the application see their registrations
            typeof(FileResourceEditor).Assembly.GetTypes();
            typeof(ApiControllerManager).Assembly.GetTypes();
            CMSApplication.Init();
        }


        /// <summary>Deletes the rows of the tables.</summary>
        public static void ClearTables(params string[] tables)
        {
            foreach (var table in tables)
            {
                ConnectionHelper.ExecuteNonQuery("DELETE FROM " + table, null);
            }
        }
    }
}
