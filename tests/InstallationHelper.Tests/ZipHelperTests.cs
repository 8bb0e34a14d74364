using System.IO;

using ICSharpCode.SharpZipLib.Zip;

using NUnit.Framework;

namespace InstallationHelper.Tests
{
    [TestFixture]
    public class ZipHelperTests
    {
        [Test]
        public void ExtractZipFile_WritesEntriesUnderFolder()
        {
            using (var temp = new TempFolder())
            {
                string zip = Path.Combine(temp.Path, "a.zip");
                using (var zipFile = ZipFile.Create(zip))
                {
                    zipFile.BeginUpdate();
                    zipFile.Add(temp.Write("src.txt", "hello"), "a/b.txt");
                    zipFile.CommitUpdate();
                }

                string output = Path.Combine(temp.Path, "out");
                ZipHelper.ExtractZipFile(zip, output);

                Assert.That(File.ReadAllText(Path.Combine(output, "a", "b.txt")), Is.EqualTo("hello"));
            }
        }
    }
}
