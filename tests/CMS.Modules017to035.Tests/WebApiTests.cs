using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Dispatcher;

using CMS.WebApi;

using NUnit.Framework;

namespace CMS.Modules017to035.Tests
{
    [TestFixture]
    public class WebApiTests
    {
        public class PingController : ApiController
        {
            public string Get()
            {
                return "pong";
            }
        }


        public class UnregisteredController : ApiController
        {
            public string Get()
            {
                return "hidden";
            }
        }


        [Test]
        public void OnlyRegisteredControllers_AreServed()
        {
            ApiControllerManager.Current.RegisterController(typeof(PingController));
            // The module put its resolver into the hosted configuration; routes of a hosted configuration need IIS, so a plain one serves here
            var config = new HttpConfiguration();
            config.Services.Replace(typeof(IHttpControllerTypeResolver), GlobalConfiguration.Configuration.Services.GetHttpControllerTypeResolver());
            config.Routes.MapHttpRoute("cmsapi", "api/{controller}");

            using (var client = new HttpClient(new HttpServer(config)))
            {
                var ping = client.GetAsync("http://localhost/api/ping").Result;
                Assert.AreEqual(HttpStatusCode.OK, ping.StatusCode);
                StringAssert.Contains("pong", ping.Content.ReadAsStringAsync().Result);
                Assert.AreEqual(HttpStatusCode.NotFound, client.GetAsync("http://localhost/api/unregistered").Result.StatusCode);
            }
        }
    }
}
