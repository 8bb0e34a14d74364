using System.IO;

using NUnit.Framework;

using WinAppFoundation;

namespace WinAppFoundation.Tests
{
    [TestFixture]
    public class FileSystemHelperTests
    {
        private string mDir;

        [SetUp]
        public void SetUp()
        {
            mDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(mDir);
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(mDir, true);
        }

        [Test]
        public void ValidateDirectoryPath_EmptinessHonoursIgnoredEntries()
        {
            Assert.That(FileSystemHelper.ValidateDirectoryPath(mDir, true, true, true), Is.Null);

            File.WriteAllText(Path.Combine(mDir, "setup.log"), "x");
            Assert.That(FileSystemHelper.ValidateDirectoryPath(mDir, true, true, true), Is.EqualTo("The directory is not empty."));
            Assert.That(FileSystemHelper.ValidateDirectoryPath(mDir, true, true, true, new[] { new DirectoryEntryNameFilter { Pattern = "*.LOG" } }), Is.Null);

            // A subdirectory is an entry too; IsEmptyDirectory ignores only what the filter names.
            Directory.CreateDirectory(Path.Combine(mDir, "sub"));
            Assert.That(FileSystemHelper.IsEmptyDirectory(mDir, e => e.Extension == ".log"), Is.False);
        }

        [Test]
        public void ValidateDirectoryPath_MissingOrEmptyPath()
        {
            Assert.That(FileSystemHelper.ValidateDirectoryPath("", false, false, false), Is.EqualTo("The path is empty."));
            Assert.That(FileSystemHelper.ValidateDirectoryPath(Path.Combine(mDir, "none"), true, false, false), Is.EqualTo("The directory does not exist."));
            // A missing directory under a writable one passes the permission check.
            Assert.That(FileSystemHelper.ValidateDirectoryPath(Path.Combine(mDir, "none", "deeper"), false, true, true), Is.Null);
        }
    }
}
