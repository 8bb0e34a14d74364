using System.IO;
using System.Linq;
using System.Web;

using CMS.AspNet.Platform.Internal;

using NUnit.Framework;

namespace CMS.UnitTests
{
    [TestFixture]
    public class AspNetPlatformTests
    {
        [Test]
        public void GetProxy_HandsOnTheSystemWebRequestAndItems()
        {
            var request = new HttpRequest("", "http://shop.local/products", "page=2&page=3");
            request.Cookies.Add(new HttpCookie("CurrentContact", "abc"));
            var context = new HttpContextWrapper(new HttpContext(request, new HttpResponse(new StringWriter())));

            var proxy = context.GetProxy();
            proxy.Items["key"] = 1;

            Assert.AreEqual("shop.local", proxy.Request.Url.Host);
            CollectionAssert.AreEqual(new[] { "2", "3" }, proxy.Request.QueryString["page"].ToArray());
            Assert.AreEqual(0, proxy.Request.QueryString["size"].Count);
            Assert.AreEqual("abc", proxy.Request.Cookies["CurrentContact"].Value);
            Assert.IsNull(proxy.Request.Cookies["other"]);
            Assert.AreEqual(1, context.Items["key"]);
        }
    }
}
