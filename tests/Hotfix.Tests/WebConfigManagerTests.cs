using System.IO;

using NUnit.Framework;

namespace Hotfix.Tests
{
    [TestFixture]
    public class WebConfigManagerTests
    {
        [Test]
        public void UpdateConfig_DeletesInsertsAndUpdatesInTheTargetFile()
        {
            using (var run = new HotfixRun())
            {
                string webConfig = Path.Combine(run.Web, "web.config");
                string transform = HotfixRun.Write(Path.Combine(run.Root, "x.transform"),
                    "<ConfigUpgrade><Delete><Item path=\"ns:appSettings/ns:add[@key='CMSDefaultUICulture']\" /></Delete>"
                    + "<Insert><Item path=\"ns:appSettings\"><![CDATA[<add key=\"A\" value=\"1\" />]]></Item></Insert>"
                    + "<Update><Item path=\"ns:system.web/ns:compilation\" name=\"debug\" value=\"\" /></Update></ConfigUpgrade>");

                var manager = new WebConfigManager(webConfig);
                Assert.That(manager.GetSettingsValue("CMSDefaultUICulture"), Is.EqualTo("en-US"));

                manager.UpdateConfig(transform);

                Assert.That(manager.GetSettingsValue("CMSDefaultUICulture"), Is.Null);
                Assert.That(manager.GetSettingsValue("A"), Is.EqualTo("1"));
                Assert.That(File.ReadAllText(webConfig), Does.Not.Contain("debug="));
            }
        }
    }
}
