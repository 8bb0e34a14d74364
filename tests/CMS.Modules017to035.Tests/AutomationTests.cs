using System.Collections.Generic;

using CMS.Automation;
using CMS.Base;
using CMS.Membership;

using NUnit.Framework;

namespace CMS.Modules017to035.Tests
{
    [TestFixture]
    public class AutomationTests
    {
        [Test]
        public void TriggerWorker_LoadsItsOptionsThenProcessesTheTriggers()
        {
            var user = new UserInfo();
            user.SetValue("UserID", 7);
            user.SetValue("UserName", "andy");
            var reloaded = new UserInfo();
            reloaded.SetValue("UserID", 8);
            var processed = new List<string>();
            System.Action<TriggerOptions> handler = o => processed.Add(o.ObjectType + " " + o.Info.Generalized.ObjectID);
            TriggerHelper.Processing += handler;
            try
            {
                var worker = new TriggerWorker(new TriggerOptions { ObjectType = UserInfo.OBJECT_TYPE, Info = user, Types = new[] { "Created", "Changed" } }, o => o.Info = reloaded);
                Assert.AreEqual("AutomationTriggerWorker|cms.user|andy|Created|Changed", worker.GetDuplicityKey());
                CMSWorkerQueue.Instance.RunWorkersSynchronously = true;
                CMSWorkerQueue.QueueWorker(worker);
                CMSWorkerQueue.RunCurrentQueuedWorkers();

                CollectionAssert.AreEqual(new[] { "cms.user 8" }, processed);
            }
            finally
            {
                TriggerHelper.Processing -= handler;
            }
        }
    }
}
