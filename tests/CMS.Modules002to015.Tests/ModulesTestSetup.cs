using System;
using System.Collections.Generic;
using System.IO;

using CMS.Base;
using CMS.Base.Internal;
using CMS.Core;
using CMS.DataEngine;

using Moq;

using NUnit.Framework;

namespace CMS.Modules002to015.Tests
{
    /// <summary>Starts the CMS application as a web site host does, on the test database with the shipped schema.</summary>
    [SetUpFixture]
    public class ModulesTestSetup
    {
        /// <summary>Site of the test requests (domain test.local).</summary>
        public const string SITE_NAME = "TestSite";

        /// <summary>Request of the thread, as System.Web's current context.</summary>
        [ThreadStatic]
        private static IHttpContext mContext;


        [OneTimeSetUp]
        public void StartApplication()
        {
            ConnectionHelper.ConnectionString = Environment.GetEnvironmentVariable("CMS_MODULES002TO015_CONNECTION_STRING") ?? "Host=127.0.0.1;Port=5432;Database=cms_modules002to015_tests;Username=cms;Password=cms";
            ConnectionHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(TestContext.CurrentContext.TestDirectory, "CMS.sql")), null);
            ClearTables("CMS_Resource", "CMS_Site", "CMS_SettingsKey");
            ConnectionHelper.ExecuteNonQuery("INSERT INTO CMS_Resource (ResourceName) VALUES ('Custom.Reports')", null);
            ConnectionHelper.ExecuteNonQuery("INSERT INTO CMS_Site (SiteName, SiteDomainName) VALUES (@Name, 'test.local')", new QueryDataParameters { { "@Name", SITE_NAME } });

            // The host hands in its request; loading CMS.Web first lets the application see its registrations
            Service.Use<IHttpContextRetriever, TestHttpContextRetriever>();
            typeof(CMS.Protection.CheckParameters).Assembly.GetTypes();
            SystemContext.IsWebSite = true;

            // A host may read a setting before the start; the start registers the same settings service again
            Assert.IsNull(CoreServices.Settings["CMSNoSuchKey"]);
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


        /// <summary>Sets the settings key of the test site, or the global one.</summary>
        public static void SetSetting(string keyName, string value, bool global = false)
        {
            var parameters = new QueryDataParameters { { "@KeyName", keyName }, { "@KeyValue", value }, { "@SiteName", global ? null : SITE_NAME } };
            ConnectionHelper.ExecuteNonQuery("DELETE FROM CMS_SettingsKey WHERE KeyName = @KeyName", parameters);
            ConnectionHelper.ExecuteNonQuery("INSERT INTO CMS_SettingsKey (KeyName, KeyValue, SiteID) VALUES (@KeyName, @KeyValue, (SELECT SiteID FROM CMS_Site WHERE SiteName = @SiteName))", parameters);
        }


        /// <summary>Sets the current request (null for none) of the host.</summary>
        public static void SetRequest(string url)
        {
            var request = Mock.Of<IRequest>(r => r.Url == new Uri(url ?? "http://none/") && r.RawUrl == new Uri(url ?? "http://none/").PathAndQuery && r.Cookies == Mock.Of<IRequestCookieCollection>());
            mContext = (url == null) ? null : Mock.Of<IHttpContext>(c => c.Request == request);
        }


        /// <summary>Request of the host.</summary>
        public class TestHttpContextRetriever : IHttpContextRetriever
        {
            public IHttpContext GetContext()
            {
                return mContext;
            }
        }
    }
}
