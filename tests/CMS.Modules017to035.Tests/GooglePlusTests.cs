using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.SessionState;

using CMS.DataEngine;
using CMS.SocialMedia;

using GoogleApis.StandIn;

using NUnit.Framework;

namespace CMS.Modules017to035.Tests
{
    [TestFixture]
    public class GooglePlusTests
    {
        private const string API_URL = "http://127.0.0.1:18094/";
        private HttpSessionStateContainer mSession;
        private GooglePlusApiServer mServer;


        [SetUp]
        public void SetUp()
        {
            ModulesTestSetup.ClearTables("CMS_SettingsKey");
            mSession = new HttpSessionStateContainer("s2", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);

            // The Google API stand-in answers on this machine, at the address the Google client reads
            Environment.SetEnvironmentVariable("GooglePlusApiUrl", API_URL);
            mServer = new GooglePlusApiServer(API_URL, Path.Combine(TestContext.CurrentContext.TestDirectory, "plus.xml"));
        }


        [TearDown]
        public void TearDown()
        {
            HttpContext.Current = null;
            mServer.Dispose();
        }


        private void Request(string url)
        {
            int query = url.IndexOf('?');
            var context = new HttpContext(new HttpRequest("page.aspx", url, (query < 0) ? "" : url.Substring(query + 1)), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, mSession);
            HttpContext.Current = context;
        }


        private static void SetSetting(string name, string value)
        {
            ConnectionHelper.ExecuteNonQuery("INSERT INTO CMS_SettingsKey (KeyName, KeyValue) VALUES (@Name, @Value)", new QueryDataParameters { { "@Name", name }, { "@Value", value } });
        }


        [Test]
        public void Authorization_SendsTheUserToGoogleAndTakesTheTokensOfTheReturnedCode()
        {
            Request("http://localhost/token.aspx?site=1");
            GooglePlusProvider.Authorize("ID", "SECRET");
            Assert.AreEqual(API_URL + "o/oauth2/auth?scope=https://www.googleapis.com/auth/plus.me&redirect_uri=http://localhost/token.aspx&response_type=code&access_type=offline&approval_prompt=force&client_id=ID&state=site%3d1",
                            HttpContext.Current.Response.RedirectLocation);

            // The user approves at Google, which returns to the token page with a code
            var approval = (HttpWebRequest)WebRequest.Create(HttpContext.Current.Response.RedirectLocation);
            approval.AllowAutoRedirect = false;
            using (var response = approval.GetResponse())
            {
                Request(response.Headers["Location"]);
            }
            var tokens = GooglePlusProvider.Authorize("ID", "SECRET");

            Assert.IsNotEmpty(tokens["AccessToken"]);
            Assert.IsNotEmpty(tokens["RefreshToken"]);
        }


        [Test]
        public void Reads_UseTheStoredRefreshToken()
        {
            SetSetting("CMSGooglePlusClientID", "ID");
            SetSetting("CMSGooglePlusClientSecret", "SECRET");
            SetSetting("CMSGooglePlusAccessToken", "old;refresh-1");

            var activities = GooglePlusProvider.GetActivities("101", 2);

            CollectionAssert.AreEqual(new[] { "Third post", "Second post" }, activities.Select(activity => activity.Content));
            Assert.AreEqual("102", GooglePlusProvider.FindPerson("bob").UserID);
            Assert.AreEqual("Ann Example", GooglePlusProvider.GetProfileInfo("101").DisplayName);
        }


        [Test]
        public void Reads_WithoutSettings_GiveNothing()
        {
            SetSetting("CMSGooglePlusClientID", "");
            SetSetting("CMSGooglePlusClientSecret", "");
            SetSetting("CMSGooglePlusAccessToken", "");

            CollectionAssert.IsEmpty(GooglePlusProvider.GetActivities("101", 2));
            Assert.IsNull(GooglePlusProvider.FindPerson("bob"));
        }
    }
}
