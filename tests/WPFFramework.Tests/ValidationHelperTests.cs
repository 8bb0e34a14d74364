using System.IO;

using NUnit.Framework;
using WinAppFoundation;

namespace WPFFramework.Tests
{
    [TestFixture]
    public class ValidationHelperTests
    {
        /// <summary>
        /// Application resource helper as a WPF program registers it: it answers every string with its name in brackets.
        /// </summary>
        private class BracketResHelper : IResHelper
        {
            public string GetString(string stringName, params object[] args)
            {
                return "[" + stringName + "]";
            }
        }


        [Test]
        public void EmptyPath_GivesTheMessageOfTheApplicationsResHelper()
        {
            AbstractWPFResHelper.CurrentResHelper = new BracketResHelper();
            try
            {
                Assert.AreEqual("[pathsel.pathisempty]", ValidationHelper.ValidateDirectoryPath(""));
            }
            finally
            {
                AbstractWPFResHelper.CurrentResHelper = null;
            }
        }


        [Test]
        public void MissingFolder_IsReportedWithTheGlobalTextAndAnExistingOnePasses()
        {
            // The emptiness and permission checks read directory ACLs, which Mono does not support here.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.AreEqual(ResHelper.GetString("pathsel.pathdoesnotexist"), ValidationHelper.ValidateDirectoryPath(folder, checkExistence: true));

            Directory.CreateDirectory(folder);
            try
            {
                Assert.IsNull(ValidationHelper.ValidateDirectoryPath(folder, checkExistence: true));
            }
            finally
            {
                Directory.Delete(folder);
            }
        }
    }
}
