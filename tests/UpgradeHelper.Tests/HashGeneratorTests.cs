using System.IO;

using NUnit.Framework;

namespace UpgradeHelper.Tests
{
    [TestFixture]
    public class HashGeneratorTests
    {
        [Test]
        public void CheckHash_AcceptsOnlyFilesMatchingTheShippedChecksum()
        {
            string package = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(package, "CMS"));
            Directory.CreateDirectory(Path.Combine(target, "CMS"));
            try
            {
                File.WriteAllText(Path.Combine(target, "CMS", "Default.aspx"), "shipped");
                File.WriteAllText(Path.Combine(target, "CMS", "web.config"), "edited by the user");
                File.WriteAllText(Path.Combine(package, "checksum.txt"),
                    "8407efe4e76e884909955a5e7293661e  CMS/Default.aspx\n" +
                    "00000000000000000000000000000000 *CMS\\web.config\n");

                var generator = new HashGenerator();
                generator.LoadFromFile(Path.Combine(package, "checksum.txt"));
                generator.LoadFromFile(Path.Combine(package, "missing.txt"));

                string shipped = Path.Combine(target, "CMS", "Default.aspx");
                string edited = Path.Combine(target, "CMS", "web.config");
                Assert.AreEqual("8407efe4e76e884909955a5e7293661e", HashGenerator.CalculateHashForFile(shipped));
                Assert.IsTrue(generator.CheckHash(Path.Combine(package, "CMS", "Default.aspx"), package, HashGenerator.CalculateHashForFile(shipped)));
                Assert.IsTrue(generator.CheckHash(shipped, target + Path.DirectorySeparatorChar, HashGenerator.CalculateHashForFile(shipped)));
                Assert.IsFalse(generator.CheckHash(edited, target, HashGenerator.CalculateHashForFile(edited)));
                Assert.IsFalse(generator.CheckHash(Path.Combine(target, "CMS", "Unlisted.aspx"), target, HashGenerator.CalculateHashForFile(shipped)));
            }
            finally
            {
                Directory.Delete(package, true);
                Directory.Delete(target, true);
            }
        }
    }
}
