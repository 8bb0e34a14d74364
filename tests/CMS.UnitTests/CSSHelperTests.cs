using System.Collections.Generic;
using System.IO;

using CMS.Base;
using CMS.Core;
using CMS.Helpers;

using NUnit.Framework;

namespace CMS.UnitTests
{
    /// <summary>
    /// Stylesheet lookup in the themes of the web application.
    /// </summary>
    [TestFixture]
    public class CSSHelperTests : Tests.UnitTests
    {
        private static readonly Dictionary<string, string> settings = new Dictionary<string, string>();

        public class TestSettings : ISettingsService
        {
            public string this[string keyName] => settings.TryGetValue(keyName, out var value) ? value : null;
        }


        [Test]
        public void ThemeStylesheet_FallsBackToDefaultTheme_AndIsMinifiedWhenEnabled()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "App_Themes", "Blue"));
            Directory.CreateDirectory(Path.Combine(root, "App_Themes", "Default"));
            File.WriteAllText(Path.Combine(root, "App_Themes", "Blue", "DesignMode.css"), "");
            File.WriteAllText(Path.Combine(root, "App_Themes", "Default", "bootstrap.css"), "");
            SystemContext.WebApplicationPhysicalPath = root;
            Service.Use<ISettingsService, TestSettings>();
            settings["CMSStylesheetMinificationEnabled"] = "true";

            try
            {
                Assert.AreEqual("~/App_Themes/Blue/DesignMode.css", CSSHelper.GetThemeCSSUrl("Blue", "DesignMode.css"));
                Assert.AreEqual("~/App_Themes/Default/bootstrap.css", CSSHelper.GetThemeCSSUrl("Blue", "bootstrap.css"));
                Assert.IsNull(CSSHelper.GetThemeCSSUrl("Blue", "bootstrap.css", true));
                Assert.AreEqual("~/CMSPages/GetResource.ashx?stylesheetfile=/App_Themes/Default/bootstrap.css", CSSHelper.GetPhysicalCSSUrl("Blue", "bootstrap.css"));
            }
            finally
            {
                SystemContext.WebApplicationPhysicalPath = null;
                Directory.Delete(root, true);
            }
        }
    }
}
