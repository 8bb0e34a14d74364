using System;
using System.IO;
using System.Linq;
using System.Threading;

using CMS.Core;
using CMS.Newsletters;
using CMS.Search;

using NUnit.Framework;

namespace CMS.Modules002to015.Tests
{
    [TestFixture]
    public class SmallModulesTests
    {
        [Test]
        public void ApplicationStart_RegistersTheVirtualModulesOfTheDatabase()
        {
            var names = ModuleManager.Modules.Select(module => module.ModuleMetadata.Name).ToList();

            Assert.Contains("CMS.Modules", names);
            Assert.Contains("Custom.Reports", names);
        }


        [Test]
        public void FileLock_IsTakenOnceAndReleased()
        {
            string folder = Path.Combine(Path.GetTempPath(), "filelock-" + Guid.NewGuid().ToString("N"));
            var fileLock = new FileLock(folder, "index.lock");

            Assert.IsTrue(fileLock.Obtain());
            Assert.IsFalse(fileLock.Obtain());
            Assert.IsTrue(fileLock.IsLocked());

            fileLock.Release();

            Assert.IsFalse(fileLock.IsLocked());
            Assert.IsTrue(fileLock.Obtain());
            Directory.Delete(folder, true);
        }


        [Test]
        public void SubscriberLinks_AreStoredReadAndDeleted()
        {
            ModulesTestSetup.ClearTables("Newsletter_SubscriberLink");
            SubscriberLinkInfoProvider.SetSubscriberLinkInfo(new SubscriberLinkInfo { LinkID = 3, SubscriberID = 7, Clicks = 2 });
            SubscriberLinkInfoProvider.SetSubscriberLinkInfo(new SubscriberLinkInfo { LinkID = 4, SubscriberID = 7, Clicks = 1 });

            var link = SubscriberLinkInfoProvider.GetSubscriberLinkInfo(3, 7);
            Assert.AreEqual(2, link.Clicks);
            link.Clicks = 5;
            SubscriberLinkInfoProvider.SetSubscriberLinkInfo(link);

            Assert.AreEqual(5, SubscriberLinkInfoProvider.GetSubscriberLinkInfo(3, 7).Clicks);
            CollectionAssert.AreEquivalent(new[] { 3, 4 }, SubscriberLinkInfoProvider.GetLinks(7).Select(l => l.LinkID));
            Assert.AreEqual(1, SubscriberLinkInfoProvider.GetSubscribers(4).Count());
            Assert.IsNull(SubscriberLinkInfoProvider.GetLinks(0));
            Assert.IsNull(SubscriberLinkInfoProvider.GetSubscriberLinkInfo(3, 8));

            SubscriberLinkInfoProvider.DeleteSubscriberLinkInfo(3, 7);

            Assert.IsNull(SubscriberLinkInfoProvider.GetSubscriberLinkInfo(3, 7));
        }
    }
}
