using System;
using System.IO;
using System.Net;
using System.Security.Principal;
using System.Web;
using System.Web.SessionState;

using CMS.DataEngine;
using CMS.Membership;
using CMS.SocialMedia;

using LinkedIn.StandIn;

using NUnit.Framework;

namespace CMS.Modules017to035.Tests
{
    [TestFixture]
    public class LinkedInTests
    {
        private HttpSessionStateContainer mSession;


        [SetUp]
        public void SetUp()
        {
            ModulesTestSetup.ClearTables("CMS_SettingsKey", "CMS_User");
            mSession = new HttpSessionStateContainer("s1", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
        }


        [TearDown]
        public void TearDown()
        {
            HttpContext.Current = null;
        }


        /// <summary>Makes the URL the current request of the signed-in administrator, in the session of the test.</summary>
        private void Request(string url)
        {
            int query = url.IndexOf('?');
            var context = new HttpContext(new HttpRequest("page.aspx", url, (query < 0) ? "" : url.Substring(query + 1)), new HttpResponse(new StringWriter()));
            context.User = new GenericPrincipal(new GenericIdentity("administrator"), new string[0]);
            SessionStateUtility.AddHttpSessionStateToContext(context, mSession);
            HttpContext.Current = context;
        }


        private static void SetSetting(string name, string value)
        {
            ConnectionHelper.ExecuteNonQuery("INSERT INTO CMS_SettingsKey (KeyName, KeyValue) VALUES (@Name, @Value)", new QueryDataParameters { { "@Name", name }, { "@Value", value } });
        }


        [Test]
        public void Authorization_GivesTheTokensThatTheCompanySearchUses()
        {
            // The LinkedIn API stand-in answers on this machine, at the address the LinkedIn toolkit reads
            string apiUrl = "http://127.0.0.1:18093/";
            Environment.SetEnvironmentVariable("LinkedInApiUrl", apiUrl);
            using (new LinkedInApiServer(apiUrl, Path.Combine(TestContext.CurrentContext.TestDirectory, "companies.xml")))
            {
                Request("http://localhost/x.aspx?apiKey=k&apiSecret=s");
                CollectionAssert.IsEmpty(LinkedInProvider.Authorize("T"));
                string authorizeUrl = HttpContext.Current.Response.RedirectLocation;
                StringAssert.StartsWith(apiUrl + "uas/oauth/authorize?oauth_token=", authorizeUrl);

                // The user approves at LinkedIn, which returns to the access token page
                var approval = (HttpWebRequest)WebRequest.Create(authorizeUrl);
                approval.AllowAutoRedirect = false;
                string callback;
                using (var response = approval.GetResponse())
                {
                    callback = response.Headers["Location"];
                }
                StringAssert.Contains("LinkedInAccessTokenPage.aspx?txtToken=T&oauth_token=", callback);
                Request(callback);
                var tokens = LinkedInProvider.Authorize("T");
                Assert.IsNull(HttpContext.Current.Session["SocialMediaLinkedInTokenManager"]);

                SetSetting("CMSLinkedInApiKey", "k");
                SetSetting("CMSLinkedInApplicationSecret", "s");
                SetSetting("CMSLinkedInAccessToken", tokens["AccessToken"] + ";" + tokens["AccessTokenSecret"]);
                var parameters = new DataQuerySourceParameters { Offset = 0, MaxRecords = 10 };
                parameters.Settings.WhereCondition = "CompanyName LIKE N'%acme%'";
                var companies = new LinkedInCompanyQuerySource().GetData(parameters).Tables[0];

                Assert.AreEqual(3, parameters.TotalRecords);
                Assert.AreEqual(3, companies.Rows.Count);
                Assert.AreEqual("http://acme.example", companies.Rows[0]["CompanyUrl"]);
                Assert.AreEqual("general.select Acme Tools", companies.Rows[1]["SelectTooltip"]);

                // A condition without a search text, as when a chosen company is loaded by its ID, gives no rows
                parameters.Settings.WhereCondition = "CompanyID = 5";
                Assert.AreEqual(0, new LinkedInCompanyQuerySource().GetData(parameters).Tables[0].Rows.Count);
            }
        }


        [Test]
        public void CompanySearch_WithoutSettings_TellsWhereToSetThem()
        {
            new UserInfo { UserName = "administrator" }.Insert();
            Request("http://localhost/x.aspx");

            var ex = Assert.Throws<Exception>(() => LinkedInProvider.SearchCompany("acme", 0, 10));

            StringAssert.StartsWith("[LinkedInProvider.PrepareService]: The LinkedIn settings are missing. Fill them in under ", ex.Message);
        }


        [Test]
        public void CompanySearch_WithoutSettings_TellsAVisitorOrAnUnknownUserWhereToSetThem_AsThePublicUser()
        {
            foreach (var identity in new[] { new GenericIdentity(""), new GenericIdentity("nobody") })
            {
                Request("http://localhost/x.aspx");
                HttpContext.Current.User = new GenericPrincipal(identity, new string[0]);

                Assert.IsTrue(MembershipContext.AuthenticatedUser.IsPublic());
                var ex = Assert.Throws<Exception>(() => LinkedInProvider.SearchCompany("acme", 0, 10));
                StringAssert.StartsWith("[LinkedInProvider.PrepareService]: The LinkedIn settings are missing. Fill them in under ", ex.Message);
                StringAssert.DoesNotContain("<a href", ex.Message);
            }
        }
    }
}
