using System.Data;

using CMS.DataEngine;

namespace CMS.Synchronization
{
    /// <summary>
    /// Provides the synchronizations: the tasks that wait for the target servers.
    /// </summary>
    public class SynchronizationInfoProvider : AbstractInfoProvider<SynchronizationInfo, SynchronizationInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SynchronizationInfoProvider()
            : base(SynchronizationInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Returns the synchronization of the task for the server, null if there is none.
        /// </summary>
        /// <param name="taskId">Task ID</param>
        /// <param name="serverId">Server ID</param>
        public static SynchronizationInfo GetSynchronizationInfo(int taskId, int serverId)
        {
            return ProviderObject.GetObjectQuery().WhereEquals("SynchronizationTaskID", taskId).WhereEquals("SynchronizationServerID", serverId).TopN(1).FirstObject;
        }


        /// <summary>
        /// Inserts or updates the synchronization.
        /// </summary>
        /// <param name="info">Synchronization</param>
        public static void SetSynchronizationInfo(SynchronizationInfo info)
        {
            ProviderObject.SetInfo(info);
        }


        /// <summary>
        /// Returns the synchronizations of the task for the enabled servers.
        /// </summary>
        /// <param name="taskId">Task ID</param>
        /// <param name="serverId">Server ID, 0 for all servers</param>
        /// <param name="siteId">Site ID of the servers, 0 for all sites</param>
        public static DataSet GetTaskSynchronization(int taskId, int serverId, int siteId)
        {
            var parameters = new QueryDataParameters { { "@TaskID", taskId }, { "@ServerID", serverId }, { "@SiteID", siteId }, { "@Enabled", true } };

            return ConnectionHelper.ExecuteQuery("SELECT Staging_Synchronization.* FROM Staging_Synchronization INNER JOIN Staging_Server ON ServerID = SynchronizationServerID WHERE SynchronizationTaskID = @TaskID AND ServerEnabled = @Enabled AND (@ServerID = 0 OR ServerID = @ServerID) AND (@SiteID = 0 OR ServerSiteID = @SiteID) ORDER BY ServerID", parameters);
        }


        /// <summary>
        /// Deletes the synchronization of the task for the server. With <paramref name="deleteTask"/>, deletes the task when no synchronization is left.
        /// </summary>
        /// <param name="taskId">Task ID</param>
        /// <param name="serverId">Server ID</param>
        /// <param name="siteId">Site ID of the server, 0 for any site</param>
        /// <param name="deleteTask">If true, the task is deleted when no synchronization is left</param>
        public static void DeleteSynchronizationInfo(int taskId, int serverId, int siteId, bool deleteTask)
        {
            var parameters = new QueryDataParameters { { "@TaskID", taskId }, { "@ServerID", serverId }, { "@SiteID", siteId } };

            ConnectionHelper.ExecuteNonQuery("DELETE FROM Staging_Synchronization WHERE SynchronizationTaskID = @TaskID AND SynchronizationServerID = @ServerID AND (@SiteID = 0 OR SynchronizationServerID IN (SELECT ServerID FROM Staging_Server WHERE ServerSiteID = @SiteID))", parameters);

            if (deleteTask && (ProviderObject.GetObjectQuery().WhereEquals("SynchronizationTaskID", taskId).TopN(1).FirstObject == null))
            {
                StagingTaskInfoProvider.DeleteTaskInfo(taskId);
            }
        }


        /// <summary>
        /// Deletes the synchronizations of the global task for the other servers of the same name, which are instances of the same target.
        /// </summary>
        /// <param name="taskId">Task ID</param>
        /// <param name="serverName">Server name</param>
        /// <param name="serverId">ID of the server the task was synchronized to</param>
        public static void DeleteInstanceGlobalTasks(int taskId, string serverName, int serverId)
        {
            var parameters = new QueryDataParameters { { "@TaskID", taskId }, { "@ServerName", serverName }, { "@ServerID", serverId } };

            ConnectionHelper.ExecuteNonQuery("DELETE FROM Staging_Synchronization WHERE SynchronizationTaskID = @TaskID AND SynchronizationServerID IN (SELECT ServerID FROM Staging_Server WHERE ServerName = @ServerName AND ServerID <> @ServerID)", parameters);
        }
    }
}
