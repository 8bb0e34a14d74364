using System;
using System.IO;
using System.Web;

using CMS.Protection;

using NUnit.Framework;

namespace CMS.Modules002to015.Tests
{
    [TestFixture]
    public class ProtectionTests
    {
        private const string CONFIG = @"<parameters>
  <location path=""/cmspages/%""><queryparameters><allow param=""id"" /></queryparameters></location>
  <location path=""/cmspages/secret/%""><queryparameters><deny param=""*"" /></queryparameters></location>
  <location page=""cmspages/a.aspx""><queryparameters><allow param=""id"" /><allow param=""lang"" /></queryparameters></location>
</parameters>";


        [OneTimeSetUp]
        public void LoadConfig()
        {
            string file = Path.Combine(Path.GetTempPath(), "parameters-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(file, CONFIG);
            CheckParameters.LoadSettings(file);
            CheckParameters.AllowCheck = true;
            CheckParameters.ReportParameters = true;
        }


        private static void Request(string path, string query)
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://test.local" + path + "?" + query, query), new HttpResponse(new StringWriter()));
        }


        [Test]
        public void AllowedParameters_Pass()
        {
            Request("/cmspages/a.aspx", "id=1&lang=en");

            Assert.IsTrue(CheckParameters.CheckPath("/cmspages/a.aspx", false));
            Assert.IsTrue(CheckParameters.CheckPage("/cmspages/a.aspx", false));
        }


        [Test]
        public void UnknownParameter_IsReportedWithItsName()
        {
            Request("/cmspages/a.aspx", "id=1&evil=2");

            Assert.IsFalse(CheckParameters.CheckPage("/cmspages/a.aspx", false));
            var ex = Assert.Throws<InvalidParametersException>(() => CheckParameters.CheckPath("/cmspages/a.aspx", true));
            StringAssert.Contains("evil", ex.Message);
        }


        [Test]
        public void DeniedFolder_RefusesParametersAllowedAbove()
        {
            Request("/cmspages/secret/b.aspx", "id=1");

            var ex = Assert.Throws<InvalidParametersException>(() => CheckParameters.CheckPath("/cmspages/secret/b.aspx", true));
            StringAssert.Contains("id", ex.Message);
        }
    }
}
