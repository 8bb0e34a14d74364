using System.Data;

using CMS.DataEngine;

namespace CMS.Synchronization
{
    /// <summary>
    /// Provides the staging tasks.
    /// </summary>
    public class StagingTaskInfoProvider : AbstractInfoProvider<StagingTaskInfo, StagingTaskInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public StagingTaskInfoProvider()
            : base(StagingTaskInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Name of this server among the staging servers, from the CMSStagingServerName application setting; empty if it is not set.
        /// </summary>
        public static string ServerName
        {
            get
            {
                return CMS.Helpers.SettingsHelper.AppSettings["CMSStagingServerName"] ?? "";
            }
        }


        /// <summary>
        /// Returns the task with the ID, null if there is none.
        /// </summary>
        /// <param name="taskId">Task ID</param>
        public static StagingTaskInfo GetTaskInfo(int taskId)
        {
            return ProviderObject.GetInfoById(taskId);
        }


        /// <summary>
        /// Inserts or updates the task.
        /// </summary>
        /// <param name="task">Task</param>
        public static void SetTaskInfo(StagingTaskInfo task)
        {
            ProviderObject.SetInfo(task);
        }


        /// <summary>
        /// Returns the tasks.
        /// </summary>
        /// <param name="where">Where condition</param>
        /// <param name="orderBy">Order by expression</param>
        /// <param name="includeTaskData">If false and no column is given, all columns but the task data are selected</param>
        /// <param name="topN">Number of tasks, 0 or less for all</param>
        /// <param name="columns">Selected column, null for all</param>
        public static DataSet GetTasks(string where, string orderBy, bool includeTaskData, int topN, string columns)
        {
            var query = ProviderObject.GetObjectQuery().Where(where).OrderBy(orderBy).TopN(topN);

            if (!string.IsNullOrEmpty(columns))
            {
                return query.Column(columns);
            }

            return includeTaskData ? query : query.Column("TaskID").Column("TaskTitle").Column("TaskType").Column("TaskSiteID").Column("TaskObjectType").Column("TaskTime");
        }


        /// <summary>
        /// Returns the tasks logged before the task that still wait for the server, oldest first.
        /// </summary>
        /// <param name="task">Task</param>
        /// <param name="serverId">Server ID</param>
        public static DataSet GetOlderTasks(StagingTaskInfo task, int serverId)
        {
            var parameters = new QueryDataParameters { { "@TaskID", task.TaskID }, { "@ServerID", serverId } };

            return ConnectionHelper.ExecuteQuery("SELECT * FROM Staging_Task WHERE TaskID < @TaskID AND TaskID IN (SELECT SynchronizationTaskID FROM Staging_Synchronization WHERE SynchronizationServerID = @ServerID) ORDER BY TaskID", parameters);
        }


        /// <summary>
        /// Deletes the task and its synchronizations.
        /// </summary>
        /// <param name="taskId">Task ID</param>
        public static void DeleteTaskInfo(int taskId)
        {
            var parameters = new QueryDataParameters { { "@TaskID", taskId } };

            ConnectionHelper.ExecuteNonQuery("DELETE FROM Staging_Synchronization WHERE SynchronizationTaskID = @TaskID", parameters);
            ConnectionHelper.ExecuteNonQuery("DELETE FROM Staging_Task WHERE TaskID = @TaskID", parameters);
        }
    }
}
