using System.IO;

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
        public void RemoveStringTask_DropsTheStringFromMemory()
        {
            ResourceStringInfoProvider.mStrings["general.ok"] = "OK";

            Assert.IsTrue(WebFarmHelper.ProcessTask(LocalizationTaskType.RemoveString, null, new[] { "General.OK" }));
            Assert.IsNull(ResourceStringInfoProvider.mStrings["general.ok"]);
        }
    }
}
