using System;
using System.IO;

using CMS.Base;
using CMS.Base.Internal;
using CMS.Core;
using CMS.DataEngine;

using Moq;

using NUnit.Framework;

namespace CMS.WebForms.Tests
{
    /// <summary>Starts the CMS application as the Web Forms host does, on the test database with the shipped schema and a site on webforms.test.</summary>
    [SetUpFixture]
    public class WebFormsTestSetup
    {
        public const int SITE_ID = 9101;


        [OneTimeSetUp]
        public void StartApplication()
        {
            ConnectionHelper.ConnectionString = Environment.GetEnvironmentVariable("CMS_WEBFORMS_TEST_CONNECTION_STRING") ?? "Host=127.0.0.1;Port=5432;Database=cms_webforms_tests;Username=cms;Password=cms";
            ConnectionHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(TestContext.CurrentContext.TestDirectory, "CMS.sql")), null);
            ConnectionHelper.ExecuteNonQuery("DELETE FROM CMS_Site WHERE SiteID = 9101; INSERT INTO CMS_Site (SiteID, SiteName, SiteDomainName) VALUES (9101, 'WebFormsTests', 'webforms.test')", null);

            // Application settings come from the web.config beside the tests, as a web application's do
            SystemContext.UseWebApplicationConfiguration = true;
            SystemContext.WebApplicationPhysicalPath = TestContext.CurrentContext.TestDirectory;

            // The host hands in the request of its platform; loading CMS.Web first lets the application see its registrations
            Service.Use<IHttpContextRetriever, TestHttpContextRetriever>();
            typeof(CMS.UIControls.CMSPage).Assembly.GetTypes();
            CMSApplication.Init();
        }


        /// <summary>Makes a request of the URL from 127.0.0.1 the current one.</summary>
        public static void SetRequest(string url)
        {
            var request = Mock.Of<IRequest>(r => r.Url == new Uri(url) && r.UserHostAddress == "127.0.0.1");
            TestHttpContextRetriever.Context = Mock.Of<IHttpContext>(c => c.Request == request);
        }


        /// <summary>Request of the host: the one a test sets with <see cref="SetRequest"/>.</summary>
        public class TestHttpContextRetriever : IHttpContextRetriever
        {
            public static IHttpContext Context;


            public IHttpContext GetContext()
            {
                return Context;
            }
        }


        /// <summary>Runs the SQL statements.</summary>
        public static void Execute(string sql)
        {
            ConnectionHelper.ExecuteNonQuery(sql, null);
        }
    }
}
