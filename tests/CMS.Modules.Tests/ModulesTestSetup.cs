using System;
using System.IO;

using CMS.Core;
using CMS.DataEngine;
using CMS.Synchronization;
using CMS.Base.Internal;

using NUnit.Framework;

namespace CMS.Modules.Tests
{
    /// <summary>Starts the CMS application as a host does, on the test database with the shipped schema.</summary>
    [SetUpFixture]
    public class ModulesTestSetup
    {
        [OneTimeSetUp]
        public void StartApplication()
        {
            ConnectionHelper.ConnectionString = Environment.GetEnvironmentVariable("CMS_TEST_CONNECTION_STRING") ?? "Host=127.0.0.1;Port=5432;Database=cms_modules_tests;Username=cms;Password=cms";
            ConnectionHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(TestContext.CurrentContext.TestDirectory, "CMS.sql")), null);

            // The host hands in the request of its platform; loading CMS.Web first lets the application see its registrations
            Service.Use<IHttpContextRetriever, TestHttpContextRetriever>();
            typeof(StagingHelper).Assembly.GetTypes();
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
