using System.Globalization;
using System.IO;
using System.Threading;

using CMS.Base;
using CMS.Helpers;
using CMS.Localization;

using NUnit.Framework;

namespace CMS.Modules017to035.Tests
{
    [TestFixture]
    public class LocalizationTests
    {
        [Test]
        public void ResourceFile_IsEditedSavedAndReadBack()
        {
            string path = Path.Combine(Path.GetTempPath(), "CMS.Modules017to035.Tests.cs-cz.resx");
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><data name=\"General.OK\"><value>OK</value></data></root>");

            var editor = new FileResourceEditor(path, "cs-CZ");
            Assert.AreEqual("OK", editor.GetResourceString("general.ok", "cs-CZ"));

            editor.SetResourceString("General.Cancel", "Zrusit", "cs-CZ");
            editor.DeleteResourceString("General.OK", "cs-CZ");
            Assert.AreEqual("Zrusit", new FileResourceEditor(path, "cs-CZ").GetResourceString("General.Cancel", "cs-CZ"));
            StringAssert.DoesNotContain("general.ok", File.ReadAllText(path));

        }


        [Test]
        public void ResourceFile_WhoseLastKeyIsDeleted_IsSavedWithout()
        {
            string path = Path.Combine(Path.GetTempPath(), "CMS.Modules017to035.Tests.sk-sk.resx");
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><data name=\"general.yes\"><value>Ano</value></data></root>");

            new FileResourceEditor(path, "sk-SK").DeleteResourceString("General.Yes", "sk-SK");

            StringAssert.DoesNotContain("general.yes", File.ReadAllText(path));
            Assert.IsNull(new FileResourceEditor(path, "sk-SK").GetResourceString("General.Yes", "sk-SK"));
        }


        [Test]
        public void ResourceString_FallsBackToTheDefaultCulture_AndIsReadAgainAfterTheRemoveStringTask()
        {
            string resources = Path.Combine(Path.GetTempPath(), "CMS.Modules017to035.Tests.app", "CMSResources");
            Directory.CreateDirectory(resources);
            File.WriteAllText(Path.Combine(resources, "en-US.resx"), "<root><data name=\"Test.Greeting\"><value>Hello {0}</value></data><data name=\"Test.Bye\"><value>Bye</value></data></root>");
            File.WriteAllText(Path.Combine(resources, "de-DE.resx"), "<root><data name=\"test.greeting\"><value>Hallo {0}</value></data></root>");
            SystemContext.WebApplicationPhysicalPath = Path.GetDirectoryName(resources);
            try
            {
                Assert.AreEqual("Hallo {0}", ResHelper.GetString("Test.Greeting", "de-DE"));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                Assert.AreEqual("Hallo Ann", ResHelper.GetStringFormat("Test.Greeting", "Ann"), "the current UI culture");
                Assert.AreEqual("Bye", ResHelper.GetString("test.bye", "de-DE"), "the default culture where the culture has none");
                Assert.AreEqual("test.bye", ResHelper.GetString("test.bye", "de-DE", false));
                Assert.AreEqual("Test.None", ResHelper.GetString("Test.None", "de-DE"), "the key where none is stored");

                // The string kept in memory holds until the remove-string task drops it
                File.WriteAllText(Path.Combine(resources, "de-DE.resx"), "<root><data name=\"test.greeting\"><value>Servus {0}</value></data></root>");
                Assert.AreEqual("Hallo {0}", ResHelper.GetString("Test.Greeting", "de-DE"));
                Assert.IsTrue(WebFarmHelper.ProcessTask(LocalizationTaskType.RemoveString, null, new[] { "TEST.GREETING" }));
                Assert.AreEqual("Servus {0}", ResHelper.GetString("Test.Greeting", "de-DE"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                SystemContext.WebApplicationPhysicalPath = null;
                ResourceStringInfoProvider.RemoveFromHashTable("Test.Greeting");
                ResourceStringInfoProvider.RemoveFromHashTable("Test.Bye");
            }
        }
    }
}
