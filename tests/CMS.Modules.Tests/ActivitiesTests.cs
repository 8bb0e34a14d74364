using System;
using System.Linq;

using CMS.Activities;
using CMS.Base;
using CMS.DataEngine;

using NUnit.Framework;

namespace CMS.Modules.Tests
{
    [TestFixture]
#pragma warning disable CS0618 // the obsolete activity event is the job under test
    public class ActivitiesTests
    {
        [SetUp]
        public void SetUp()
        {
            ModulesTestSetup.ClearTables("OM_Activity");
        }


        private static void LogAndEndRequest(ActivityData data)
        {
            using (var h = ActivityEvents.ActivityLogged.StartEvent(data))
            {
                h.FinishEvent();
            }

            CMSWorkerQueue.Instance.RunWorkersSynchronously = true;
            RequestEvents.Finalize.StartEvent(new CMSEventArgs());
        }


        [Test]
        public void LoggedActivity_IsStoredAtTheEndOfTheRequest()
        {
            TestRequest(() => LogAndEndRequest(new ActivityData { Type = "pagevisit", ContactID = 5, SiteID = 1, URL = "/index", Title = "Home" }));

            var activity = new ObjectQuery<ActivityInfo>(ActivityInfo.TYPEINFO).Single();
            Assert.AreEqual("pagevisit", activity.ActivityType);
            Assert.AreEqual(5, activity.ActivityContactID);
            Assert.AreEqual("/index", activity.ActivityURL);
            Assert.AreEqual("Home", activity.ActivityTitle);
        }


        [Test]
        public void ProcessedActivity_IsNotStoredAgain()
        {
            TestRequest(() => LogAndEndRequest(new ActivityData { Type = "pagevisit", ContactID = 5, SiteID = 1, IsAlreadyProcessed = true }));

            Assert.IsEmpty(new ObjectQuery<ActivityInfo>(ActivityInfo.TYPEINFO).ToList());
        }


        /// <summary>Runs the action as one request on its own thread, with its own worker queue.</summary>
        private static void TestRequest(Action request)
        {
            Exception error = null;
            var thread = new System.Threading.Thread(() =>
            {
                try
                {
                    request();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.Start();
            thread.Join();

            if (error != null)
            {
                throw error;
            }
        }
    }
#pragma warning restore CS0618
}
