using System.IO;
using System.Web;
using System.Web.Hosting;

using CMS.DeviceProfiles;

using NUnit.Framework;

namespace CMS.Modules017to035.Tests
{
    [TestFixture]
    public class DeviceProfilesTests
    {
        private const string IPHONE = "Mozilla/5.0 (iPhone; CPU iPhone OS 12_0 like Mac OS X) AppleWebKit/605.1.15 (KHTML, like Gecko) Version/12.0 Mobile/15E148 Safari/604.1";
        private const string DESKTOP = "Mozilla/5.0 (X11; Linux x86_64; rv:109.0) Gecko/20100101 Firefox/115.0";


        /// <summary>Request of a browser with the user agent, to a site whose root is the test directory.</summary>
        private class BrowserRequest : SimpleWorkerRequest
        {
            private readonly string mUserAgent;


            public BrowserRequest(string userAgent)
                : base("/", TestContext.CurrentContext.TestDirectory, "default.aspx", "", new StringWriter())
            {
                mUserAgent = userAgent;
            }


            public override string GetKnownRequestHeader(int index)
            {
                return (index == HeaderUserAgent) ? mUserAgent : null;
            }


            public override string MapPath(string virtualPath)
            {
                return Path.Combine(TestContext.CurrentContext.TestDirectory, virtualPath.TrimStart('~', '/'));
            }
        }


        private static CurrentDeviceInfo Detect(string userAgent)
        {
            HttpContext.Current = new HttpContext(new BrowserRequest(userAgent));
            try
            {
                return new CurrentDeviceInfo();
            }
            finally
            {
                HttpContext.Current = null;
            }
        }


        [Test]
        public void Device_IsDetectedFromTheUserAgent()
        {
            var phone = Detect(IPHONE);
            Assert.IsTrue(phone.IsMobile);
            Assert.AreEqual(1136, phone.MaxScreenSize);
            CollectionAssert.AreEqual(new[] { "iPhone", "iPhone 5" }, phone.HardwareName);
            Assert.AreEqual("Apple - iPhone", phone.DeviceName);
            Assert.AreEqual(true, phone.GetValue("IsMobile"));

            // A browser that the detection data does not know gets its name from the devices list
            var desktop = Detect(DESKTOP);
            Assert.IsFalse(desktop.IsMobile);
            Assert.AreEqual("Desktop", desktop.DeviceName);
        }


        [Test]
        public void DeviceList_IsFilteredOrderedAndPaged()
        {
            Detect(DESKTOP);
            int total = 0;

            var page = DeviceInfoDataSet.GetData("DeviceIsMobile = true", "DeviceName", 0, 1, 1, ref total);

            Assert.AreEqual(2, total);
            Assert.AreEqual("apple_iphone", page.Tables[0].Rows[0]["DeviceName"]);
            Assert.AreEqual(1, page.Tables[0].Rows.Count);
        }
    }
}
