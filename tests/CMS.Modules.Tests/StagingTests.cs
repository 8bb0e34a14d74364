using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

using CMS.Base;
using CMS.Core;
using CMS.DataEngine;
using CMS.Synchronization;

using NUnit.Framework;

using StagingTarget;

namespace CMS.Modules.Tests
{
    [TestFixture]
    public class StagingTests
    {
        private StagingTargetServer mTarget;
        private ServerInfo mServer;
        private ModuleEntry mModule;


        [SetUp]
        public void SetUp()
        {
            ModulesTestSetup.ClearTables("Staging_Task", "Staging_Synchronization", "Staging_SyncLog", "Staging_Server", "CMS_Site");
            ServerInfoProvider.Clear(false);
            ConnectionHelper.ExecuteNonQuery("INSERT INTO CMS_Site (SiteName) VALUES ('site1')", null);
            int siteId = (int)ConnectionHelper.ExecuteScalar("SELECT SiteID FROM CMS_Site WHERE SiteName = 'site1'", null);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            listener.Stop();

            mTarget = new StagingTargetServer(url, "admin", "secret");
            mTarget.Start();

            mServer = new ServerInfo { ServerName = "target", ServerURL = url, ServerSiteID = siteId, ServerEnabled = true, ServerUsername = "admin", ServerPassword = "secret" };
            ServerInfoProvider.ProviderObject.SetInfo(mServer);

            mModule = ModuleManager.Modules.Single(module => module.ModuleMetadata.Name == "CMS.Synchronization");
        }


        [TearDown]
        public void TearDown()
        {
            TestHttpContextRetriever.SetRequest(null);
            mTarget.Dispose();
        }


        private StagingTaskInfo LogTask(string objectGuid)
        {
            return (StagingTaskInfo)mModule.ProcessCommand("ProcessTask", new object[] { OperationTypeEnum.Synchronization, TaskTypeEnum.UpdateDocument, "node-1", "cms.user", objectGuid, true, "site1" });
        }


        [Test]
        public void LoggedTask_IsSentToTheTargetServerAndDeleted()
        {
            var task = LogTask("user-1");

            string result = StagingHelper.RunSynchronization(task.TaskID, 0);

            Assert.That(result, Is.Null.Or.Empty);
            Assert.AreEqual(1, mTarget.ReceivedTasks.Count);
            Assert.AreEqual("UPDATEDOCUMENT", mTarget.ReceivedTasks[0]["TaskType"]);
            Assert.AreEqual("cms.user", mTarget.ReceivedTasks[0]["TaskObjectType"]);
            Assert.IsNull(StagingTaskInfoProvider.GetTaskInfo(task.TaskID));
        }


        [Test]
        public void RefusedTask_IsLoggedAndKept()
        {
            mServer.ServerPassword = "wrong";
            ServerInfoProvider.ProviderObject.SetInfo(mServer);
            var task = LogTask("user-1");

            string result = StagingHelper.RunSynchronization(task.TaskID, mServer.ServerID);

            StringAssert.Contains("Authentication of the user 'admin' failed.", result);
            Assert.IsEmpty(mTarget.ReceivedTasks);
            Assert.AreEqual(result, SynchronizationInfoProvider.GetSynchronizationInfo(task.TaskID, mServer.ServerID).SynchronizationErrorMessage);
            Assert.AreEqual(1L, ConnectionHelper.ExecuteScalar("SELECT COUNT(*) FROM Staging_SyncLog WHERE SyncLogTaskID = @TaskID", new QueryDataParameters { { "@TaskID", task.TaskID } }));
        }


        [Test]
        public void RequestWithoutLicence_IsRefused()
        {
            var task = LogTask("user-1");
            TestHttpContextRetriever.SetRequest("http://www.example.test/admin");

            Assert.Throws<UnauthorizedAccessException>(() => StagingHelper.RunSynchronization(task.TaskID, 0));
            Assert.IsEmpty(mTarget.ReceivedTasks);
        }


        [Test]
        public void TaskList_RunsOlderTasksOnlyOnRequest_AndStopsWhenTheLogSaysSo()
        {
            var older = LogTask("user-1");
            var newer = LogTask("user-2");

            StagingHelper.RunSynchronization(new ISynchronizationTask[] { newer }, mServer.ServerID, false, 0, message => false);
            CollectionAssert.AreEqual(new[] { newer.TaskTitle }, mTarget.ReceivedTasks.Select(task => task["TaskTitle"]));

            StagingHelper.RunSynchronization(new ISynchronizationTask[] { older }, mServer.ServerID, true, 0, message => true);
            Assert.AreEqual(1, mTarget.ReceivedTasks.Count);
        }


        /// <summary>
        /// Client of a target that refuses the delete tasks.
        /// </summary>
        public class DeleteRefusingSyncClient : ISyncClient
        {
            public ServerInfo Server { get; set; }


            public string RunTask(StagingTaskInfo task)
            {
                return (task.TaskType == TaskTypeEnum.DeleteObject) ? "Refused." : new SyncClient { Server = Server }.RunTask(task);
            }
        }


        [Test]
        public void UpdateTask_RunsAfterTheIgnoredFailureOfAnOlderDeleteTask()
        {
            var deleted = LogTask("user-1");
            deleted.TaskType = TaskTypeEnum.DeleteObject;
            StagingTaskInfoProvider.SetTaskInfo(deleted);
            var updated = LogTask("user-2");
            bool allowChange = AbstractObjectGenerator.AllowChangeAfterUsed;
            AbstractObjectGenerator.AllowChangeAfterUsed = true;
            ObjectFactory<ISyncClient>.ChangeCreatedTypeTo(typeof(DeleteRefusingSyncClient));
            try
            {
                Assert.That(StagingHelper.RunSynchronization(updated.TaskID, mServer.ServerID, true), Is.Null.Or.Empty);
            }
            finally
            {
                ObjectFactory<ISyncClient>.ChangeCreatedTypeTo(typeof(SyncClient));
                AbstractObjectGenerator.AllowChangeAfterUsed = allowChange;
            }

            CollectionAssert.AreEqual(new[] { updated.TaskTitle }, mTarget.ReceivedTasks.Select(task => task["TaskTitle"]));
        }


        [Test]
        public void TaskIdList_RunsInTheOrderTheTasksWereLogged()
        {
            var older = LogTask("user-1");
            var newer = LogTask("user-2");
            older.TaskTime = newer.TaskTime.AddMinutes(-1);
            StagingTaskInfoProvider.SetTaskInfo(older);

            StagingHelper.RunSynchronization(new[] { newer.TaskID.ToString(), older.TaskID.ToString() }, mServer.ServerID, false, 0, message => false);

            CollectionAssert.AreEqual(new[] { older.TaskTitle, newer.TaskTitle }, mTarget.ReceivedTasks.Select(task => task["TaskTitle"]));
        }


        [Test]
        public void ModuleCommands_OtherThanProcessTaskReturnNull()
        {
            Assert.IsNull(mModule.ProcessCommand("InvalidateConnectors", null));
            Assert.IsNull(mModule.ProcessCommand("unknown", null));
        }
    }
}
