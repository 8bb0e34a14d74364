using System.IO;

using NUnit.Framework;
using NUnit.Framework.Constraints;

namespace Installer.Tests
{
    /// <summary>
    /// The rules for the name of a new MVC project that the wizard's content selector checks.
    /// </summary>
    [TestFixture]
    public class ProjectNameValidatorTests
    {
        [TestCase("", "The Name textbox cannot be empty.")]
        [TestCase("ABCDEFGHIJKLMNOPQRSTU", "Max length of project name is 20 characters.")]
        [TestCase("123", "Name value is not code name.")]
        [TestCase("New Site", "Name value is not code name.")]
        [TestCase("con", "The target directory already contains files for another web site.")]
        [TestCase("Taken", "The target directory already contains files for another web site.")]
        [TestCase("NewSite", "")]
        public void IsMvcProjectNameValid(string projectName, string expected)
        {
            string directory = Path.Combine(TestMachine.Root, "names");
            Directory.CreateDirectory(Path.Combine(directory, "Taken.Tests"));

            string error = new ProjectNameValidator().IsMvcProjectNameValid(directory, null, projectName, true);

            Assert.That(error, (expected.Length == 0) ? (IResolveConstraint)Is.Empty : Does.StartWith(expected));
        }
    }
}
