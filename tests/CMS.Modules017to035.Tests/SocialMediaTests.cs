using System.IO;
using System.Linq;
using System.Web;

using CMS.Core;
using CMS.SocialMedia;

using NUnit.Framework;

namespace CMS.Modules017to035.Tests
{
    [TestFixture]
    public class SocialMediaTests
    {
        private class SocialWebPart : SocialMediaAbstractWebPart
        {
            public override bool HideContent { get; set; }

            public bool SetUp { get; private set; }


            protected override void SetupControl()
            {
                SetUp = true;
            }
        }


        [Test]
        public void SocialMediaModule_IsLoadedWithTheApplication()
        {
            Assert.IsTrue(ModuleManager.Modules.Any(module => module is SocialMediaModule));
        }


        [Test]
        public void SocialWebPart_IsHiddenBelowTheSocialMediaCookieLevel()
        {
            var request = new HttpRequest("default.aspx", "http://localhost/default.aspx", "");
            HttpContext.Current = new HttpContext(request, new HttpResponse(new StringWriter()));
            try
            {
                request.Cookies.Add(new HttpCookie("CMSCookieLevel", "0"));
                var hidden = new SocialWebPart();
                hidden.ReloadData();
                Assert.IsTrue(hidden.HideContent && hidden.StopProcessing);
                Assert.IsFalse(hidden.SetUp);

                request.Cookies.Set(new HttpCookie("CMSCookieLevel", "1000"));
                var shown = new SocialWebPart();
                shown.ReloadData();
                Assert.IsFalse(shown.HideContent || shown.StopProcessing);
                Assert.IsTrue(shown.SetUp);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }
}
