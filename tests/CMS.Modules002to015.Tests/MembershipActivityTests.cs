using System;
using System.Linq;
using System.Threading;

using CMS.Activities;
using CMS.Activities.Loggers;
using CMS.Base;
using CMS.ContactManagement;
using CMS.Core;
using CMS.DataEngine;
using CMS.Membership;

using NUnit.Framework;

namespace CMS.Modules002to015.Tests
{
    [TestFixture]
    public class MembershipActivityTests
    {
        [SetUp]
        public void SetUp()
        {
            ModulesTestSetup.ClearTables("OM_Activity", "CMS_User", "CMS_UserSettings");
            ContactInfoProvider.SetContactInfo(new ContactInfo { ContactGUID = Guid.NewGuid(), ContactEmail = "carl@example.test" });
            ContactInfoProvider.SetContactInfo(new ContactInfo { ContactGUID = Guid.NewGuid(), ContactEmail = "dana@example.test" });
            CreateUser("carl", "carl@example.test", true);
            CreateUser("dana", "dana@example.test", false);
        }


        private static void CreateUser(string userName, string email, bool logActivities)
        {
            var user = new UserInfo { UserName = userName, Email = email };
            user.UserSettings.UserLogActivities = logActivities;
            UserInfoProvider.SetUserInfo(user);
        }


        /// <summary>Logs in the users during one request of the site, whose queued workers run at its end.</summary>
        private static void LogInDuringRequest(params string[] userNames)
        {
            var thread = new Thread(() =>
            {
                ModulesTestSetup.SetRequest("http://test.local/logon");
                foreach (var userName in userNames)
                {
                    Service.Resolve<IMembershipActivityLogger>().LogLogin(userName);
                }
                ModulesTestSetup.SetRequest(null);
                CMSWorkerQueue.Instance.RunWorkersSynchronously = true;
                RequestEvents.Finalize.StartEvent(new CMSEventArgs());
            });
            thread.Start();
            thread.Join();
        }


        [Test]
        public void Login_IsLoggedForTheUserWhoAllowsIt()
        {
            LogInDuringRequest("carl", "dana", "nobody");

            var activity = new ObjectQuery<ActivityInfo>(ActivityInfo.TYPEINFO).Single();
            Assert.AreEqual("userlogin", activity.ActivityType);
            Assert.AreEqual("carl", activity.ActivityTitle);
            Assert.AreEqual(ContactInfoProvider.GetContacts().WhereEquals("ContactEmail", "carl@example.test").FirstObject.ContactID, activity.ActivityContactID);
        }


        [Test]
        public void Login_OutsideARequestOfTheSite_IsNotLogged()
        {
            Service.Resolve<IMembershipActivityLogger>().LogLogin("carl");
            CMSWorkerQueue.Instance.RunWorkersSynchronously = true;
            RequestEvents.Finalize.StartEvent(new CMSEventArgs());

            Assert.IsEmpty(new ObjectQuery<ActivityInfo>(ActivityInfo.TYPEINFO).ToList());
        }
    }
}
