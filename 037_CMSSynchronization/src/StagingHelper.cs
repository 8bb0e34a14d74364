using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using CMS.Base;
using CMS.Core;
using CMS.DataEngine;
using CMS.EventLog;
using CMS.Helpers;
using CMS.LicenseProvider;

namespace CMS.Synchronization
{
    /// <summary>
    /// Provides methods for manipulation with synchronization service.
    /// </summary>
    public static class StagingHelper
    {
        #region "Constants"
        /// <summary>
        /// Processed pasword.
        /// </summary>
        public const string AUTHENTICATION_PROCESSED = "AUTH_PROCESSED";
        #endregion


        #region "Variables"
        private static bool? mTreatServerNamesAsInstances;
        #endregion


        #region "Properties"

        /// <summary>
        /// Indicates if web farm and sync scope server names can be same (in scope running on one server and set to web farm integration).
        /// </summary>
        public static bool TreatServerNamesAsInstances
        {
            get 
            {
                if (mTreatServerNamesAsInstances == null)
                {
                    mTreatServerNamesAsInstances = ValidationHelper.GetBoolean(SettingsHelper.AppSettings["CMSStagingTreatServerNamesAsInstances"], false);
                }
                return mTreatServerNamesAsInstances.Value;
            }
            set
            {
                mTreatServerNamesAsInstances = value;
            }
        }
        #endregion


        /// <summary>
        /// Indicates whether synchronizing server is enaled on specified site.
        /// </summary>
        /// <param name="siteName">Site name</param>
        public static bool IsServerEnabled(string siteName)
        {
            return SettingsKeyInfoProvider.GetBoolValue(siteName + ".CMSStagingServiceEnabled");
        }


        /// <summary>
        /// Returns authentication type of given site - user or x509
        /// </summary>
        /// <param name="siteName">Site name</param>
        public static ServerAuthenticationEnum ServerAuthenticationType(string siteName)
        {
            switch (SettingsKeyInfoProvider.GetValue(siteName + ".CMSStagingServiceAuthentication").ToLowerCSafe())
            {
                case "x509":
                    return ServerAuthenticationEnum.X509;

                default:
                    return ServerAuthenticationEnum.User;
            }
        }


        /// <summary>
        /// Returns SHA1 hashed password in binnary form
        /// </summary>
        /// <param name="password">Password</param>
        public static byte[] GetSHA1HashByteArray(string password)
        {
            var hasher = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            var unicodeText = System.Text.Encoding.Unicode.GetBytes(password);
            var result = hasher.ComputeHash(unicodeText);

            return result;
        }


        /// <summary>
        /// Returns SHA1 hashed password
        /// </summary>
        /// <param name="password">Password</param>
        public static string GetSHA1Hash(string password)
        {
            password = System.Convert.ToBase64String(GetSHA1HashByteArray(password));

            return password;
        }


        /// <summary>
        /// Converts TaskTypeEnum to displayable text for UI
        /// </summary>
        /// <param name="taskType">Task type enum</param>
        public static string GetTaskTypeString(TaskTypeEnum taskType)
        {
            return TaskHelper.GetTaskTypeString(taskType);
        }


        /// <summary>
        /// Converts string task type to TaskTypeEnum
        /// </summary>
        /// <param name="taskType">Typed task type string</param>
        public static TaskTypeEnum GetTaskTypeEnum(string taskType)
        {
            return TaskHelper.GetTaskTypeEnum(taskType);
        }


        /// <summary>
        /// Runs synchronization of all tasks in given task data set.
        /// </summary>
        /// <param name="taskDs">Task data set</param>
        /// <param name="serverId">Server id</param>
        /// <param name="runOlder">If true, all older tasks will be run</param>
        /// <param name="siteId">Id of site where object is choosed</param>
        /// <param name="logCallback">Gets a value back indicating to stop the synchronization</param>
        public static string RunSynchronization(DataSet taskDs, int serverId, bool runOlder, int siteId, Func<string, bool> logCallback)
        {
            string result = null;

            if (!DataHelper.DataSourceIsEmpty(taskDs))
            {
                using (var h = StagingEvents.Synchronize.StartEvent())
                {
                    if (h.CanContinue())
                    {
                        foreach (DataRow dr in taskDs.Tables[0].Rows)
                        {
                            var taskTitle = ValidationHelper.GetString(dr["TaskTitle"], string.Empty);

                            if (logCallback(string.Format(ResHelper.GetAPIString("synchronization.running", "Processing '{0}' task"), HTMLHelper.HTMLEncode(taskTitle))))
                            {
                                break;
                            }

                            // Get task ID
                            int taskId = ValidationHelper.GetInteger(dr["TaskID"], 0);
                            if (taskId > 0)
                            {
                                // Run synchronization
                                result += RunSynchronization(taskId, serverId, runOlder, siteId, false);
                            }
                        }
                    }

                    if (String.IsNullOrEmpty(result))
                    {
                        h.FinishEvent();
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Runs synchronization of all tasks in given list.
        /// </summary>
        /// <param name="taskIDs">List of task IDs.</param>
        /// <param name="serverId">Server id.</param>
        /// <param name="runOlder">If true, all older tasks will be run.</param>
        /// <param name="siteId">Site ID of the site where object is being synchronized.</param>
        /// <param name="logCallback">Gets a value back indicating to stop the synchronization.</param>
        public static string RunSynchronization(IEnumerable<string> taskIDs, int serverId, bool runOlder, int siteId, Func<string, bool> logCallback)
        {
            string result = null;

            using (var h = StagingEvents.Synchronize.StartEvent())
            {
                if (h.CanContinue() && (taskIDs != null))
                {
                    var ids = SortTaskByDate(taskIDs);
                    foreach (string id in ids)
                    {
                        // Get task ID
                        int taskId = ValidationHelper.GetInteger(id, 0);
                        if (taskId > 0)
                        {
                            var ti = StagingTaskInfoProvider.GetTaskInfo(taskId);
                            if (ti != null)
                            {
                                if (logCallback(string.Format(ResHelper.GetAPIString("synchronization.running", "Processing '{0}' task"), HTMLHelper.HTMLEncode(ti.TaskTitle))))
                                {
                                    break;
                                }

                                // Run synchronization
                                result += RunSynchronization(taskId, serverId, runOlder, siteId, false);
                            }
                        }
                    }
                }

                if (String.IsNullOrEmpty(result))
                {
                    h.FinishEvent();
                }
            }

            return result;
        }


        /// <summary>
        /// Sorts the tasks by task time.
        /// </summary>
        /// <param name="list">List of task IDs.</param>
        public static IEnumerable<string> SortTaskByDate(IEnumerable<string> list)
        {
            using (var cond = new SelectCondition("TaskID", list.ToArray()))
            {
                var tasks = StagingTaskInfoProvider.GetTasks(cond.WhereCondition, "TaskTime", false, -1, "TaskID");

                if (!DataHelper.DataSourceIsEmpty(tasks))
                {
                    foreach (DataRow dr in tasks.Tables[0].Rows)
                    {
                        yield return ValidationHelper.GetString(dr[0], "");
                    }
                }
            }
        }


        /// <summary>
        /// Runs synchronization of all tasks in given list.
        /// </summary>
        /// <param name="tasks">Tasks</param>
        /// <param name="serverId">Server id</param>
        /// <param name="runOlder">If true, all older tasks will be run</param>
        /// <param name="siteId">Id of site where object is choosed</param>
        /// <param name="logCallback">Gets a value back indicating to stop the synchronization</param>
        public static string RunSynchronization(IEnumerable<ISynchronizationTask> tasks, int serverId, bool runOlder, int siteId, Func<string, bool> logCallback)
        {
            string result = null;

            using (var h = StagingEvents.Synchronize.StartEvent())
            {
                if (h.CanContinue() && (tasks != null))
                {
                    foreach (var task in tasks)
                    {
                        if (logCallback(String.Format(ResHelper.GetAPIString("synchronization.running", "Processing '{0}' task"), HTMLHelper.HTMLEncode(task.TaskTitle))))
                        {
                            break;
                        }

                        // Run synchronization
                        result += RunSynchronization(task.TaskID, serverId, runOlder, siteId, false);
                    }
                }

                if (String.IsNullOrEmpty(result))
                {
                    h.FinishEvent();
                }
            }

            return result;
        }


        /// <summary>
        /// Runs the synchronization including all older tasks
        /// </summary>
        /// <param name="taskId">Task ID</param>
        /// <param name="serverId">Server ID of the selected destination, 0 to synchronize all servers the task is pending for</param>
        public static string RunSynchronization(int taskId, int serverId)
        {
            return RunSynchronization(taskId, serverId, true);
        }


        /// <summary>
        /// Runs the synchronization (all server mode)
        /// </summary>
        /// <param name="taskId">Task ID</param>
        /// <param name="serverId">Server ID of the selected destination, 0 to synchronize all servers the task is pending for</param>
        /// <param name="runOlder">If true, all older tasks will be run</param>
        public static string RunSynchronization(int taskId, int serverId, bool runOlder)
        {
            return RunSynchronization(taskId, serverId, runOlder, 0);
        }


        /// <summary>
        /// Runs the synchronization (all server mode)
        /// </summary>
        /// <param name="taskId">Task ID</param>
        /// <param name="serverId">Server ID of the selected destination, 0 to synchronize all servers the task is pending for</param>
        /// <param name="runOlder">If true, all older tasks will be run</param>
        /// <param name="siteId">ID of the site of the object this task is for (0 for global objects)</param>
        public static string RunSynchronization(int taskId, int serverId, bool runOlder, int siteId)
        {
            return RunSynchronization(taskId, serverId, runOlder, siteId, true);
        }


        /// <summary>
        /// Runs the synchronization (all server mode)
        /// </summary>
        /// <param name="taskId">Task ID</param>
        /// <param name="serverId">Server ID of the selected destination, 0 to synchronize all servers the task is pending for</param>
        /// <param name="runOlder">If true, all older tasks will be run</param>
        /// <param name="siteId">ID of the site of the object this task is for (0 for global objects)</param>
        /// <param name="standAlone">If true, standAlone event is used, otherwise it's suppossed that event is already running</param>
        public static string RunSynchronization(int taskId, int serverId, bool runOlder, int siteId, bool standAlone)
        {
            if (DataHelper.GetNotEmpty(RequestContext.CurrentDomain, "") != "")
            {
                // Check the license
                LicenseHelper.CheckFeatureAndRedirect(RequestContext.CurrentDomain, FeatureEnum.Staging);
            }

            string result = null;

            // If particular server is selected, run synchronization
            if (serverId > 0)
            {
                // Task info
                StagingTaskInfo ti = StagingTaskInfoProvider.GetTaskInfo(taskId);
                if (ti == null)
                {
                    return String.Empty;
                }

                AdvancedHandler eventAll = null;
                if (standAlone)
                {
                    eventAll = StagingEvents.Synchronize.StartEvent();
                }

                if ((eventAll == null) || eventAll.CanContinue())
                {
                    using (eventAll)
                    {
                        using (var h = StagingEvents.SynchronizeTask.StartEvent(ti))
                        {
                            if (h.CanContinue())
                            {
                                if (runOlder)
                                {
                                    // Synchronize tasks
                                    result = RunOlderTasks(ti, serverId, siteId);
                                }

                                if (String.IsNullOrEmpty(result))
                                {
                                    // Synchronize given task
                                    result = RunTaskSynchronization(ti, serverId, siteId);
                                }
                            }

                            if (String.IsNullOrEmpty(result))
                            {
                                h.FinishEvent();
                            }
                        }

                        if (eventAll != null && String.IsNullOrEmpty(result))
                        {
                            eventAll.FinishEvent();
                        }
                    }
                }
            }
            // Else synchronize all servers
            else
            {
                result = SynchronizeAllEnabledServers(taskId, runOlder, siteId, standAlone);
                if (!String.IsNullOrEmpty(result))
                {
                    result += "<br />";
                }
            }

            return result;
        }


        /// <summary>
        /// Runs task synchronization
        /// </summary>
        /// <param name="ti">Task info</param>
        /// <param name="serverId">Server ID</param>
        /// <param name="siteId">Site where object is choosed</param>
        private static string RunTaskSynchronization(StagingTaskInfo ti, int serverId, int siteId)
        {
            // Get the server
            ServerInfo si = ServerInfoProvider.GetServerInfo(serverId);
            if (si == null)
            {
                throw new Exception("[StagingHelper.RunSynchronization]: Server ID '" + serverId + "' not found.");
            }

            // Init task variables
            int tiSiteId = ti.TaskSiteID;
            int syncSiteId = siteId;

            var client = ObjectFactory<ISyncClient>.New();
            client.Server = si;

            // Run the task
            string result = client.RunTask(ti);

            // Log synchronization issue
            int taskId = ti.TaskID;
            if (!String.IsNullOrEmpty(result))
            {
                LogSynchronizationError(taskId, serverId, result);
            }
            else
            {
                // Remove old task synchronization
                if (TreatServerNamesAsInstances && (tiSiteId == 0))
                {
                    SynchronizationInfoProvider.DeleteInstanceGlobalTasks(taskId, si.ServerName, si.ServerID);
                }

                SynchronizationInfoProvider.DeleteSynchronizationInfo(taskId, serverId, syncSiteId, true);
            }

            return result;
        }


        /// <summary>
        /// Synchronizes all enabled servers
        /// </summary>
        /// <param name="taskId">Task ID</param>
        /// <param name="runOlder">Run older</param>
        /// <param name="siteId">Site ID</param>
        /// <param name="standAlone">Stand alone mode</param>
        private static string SynchronizeAllEnabledServers(int taskId, bool runOlder, int siteId, bool standAlone)
        {
            string result = null;
            DataSet ds = SynchronizationInfoProvider.GetTaskSynchronization(taskId, 0, siteId);

            if (!DataHelper.DataSourceIsEmpty(ds))
            {
                // Process all servers where the task should be synchronized
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    int syncServerId = ValidationHelper.GetInteger(dr["SynchronizationServerID"], 0);

                    if (syncServerId > 0)
                    {
                        // Run synchronization to selected server
                        result = RunSynchronization(taskId, syncServerId, runOlder, siteId, standAlone);

                        // Check if some error occurs
                        if (!String.IsNullOrEmpty(result))
                        {
                            LogContext.AppendLine(result, "Synchronization");
                            result += "<br />";

                            break;
                        }
                    }
                }
            }
            // If synchronizations is empty, delete the task
            else
            {
                StagingTaskInfoProvider.DeleteTaskInfo(taskId);
            }

            return result;
        }


        /// <summary>
        /// Sync all task that should be synchronized before this task.
        /// </summary>
        /// <param name="ti">Task info</param>
        /// <param name="serverId">Server id</param>
        /// <param name="siteId">Site ID</param>
        private static string RunOlderTasks(StagingTaskInfo ti, int serverId, int siteId)
        {
            string result = null;

            DataSet tasks = StagingTaskInfoProvider.GetOlderTasks(ti, serverId);
            if (!DataHelper.DataSourceIsEmpty(tasks))
            {
                foreach (DataRow dr in tasks.Tables[0].Rows)
                {
                    // Get task ID
                    int olderTaskId = ValidationHelper.GetInteger(dr["TaskID"], 0);
                    if (olderTaskId > 0)
                    {
                        // If the older task is a delete task and the current one is an update, its failure does not matter
                        bool runOlderTask = false;
                        TaskTypeEnum olderTaskType = GetTaskTypeEnum(ValidationHelper.GetString(dr["TaskType"], string.Empty));
                    
                        if (ti.TaskType == TaskTypeEnum.UpdateDocument)
                        {
                            switch (olderTaskType)
                            {
                                case TaskTypeEnum.DeleteDocument:
                                case TaskTypeEnum.DeleteObject:
                                    runOlderTask = true;
                                    break;
                            }
                        }

                        // Run task synchronization
                        result = RunSynchronization(olderTaskId, serverId, false, siteId);

                        // Log synchronization issue
                        if (!String.IsNullOrEmpty(result) && !runOlderTask)
                        {
                            var taskTitle = ValidationHelper.GetString(dr["TaskTitle"], string.Empty);
                            result = string.Format(ResHelper.GetAPIString("Staging.ErrorDependentTask", "Dependent task '{0}' failed:"), taskTitle) + result;

                            LogSynchronizationError(ti.TaskID, serverId, result);
                            break;
                        }

                        // The ignored failure of an older delete task does not stop the current task
                        if (runOlderTask)
                        {
                            result = null;
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Logs synchronization error
        /// </summary>
        /// <param name="taskId">Task ID</param>
        /// <param name="serverId">Server ID</param>
        /// <param name="result">Error result</param>
        public static void LogSynchronizationError(int taskId, int serverId, string result)
        {
            if (serverId == 0)
            {
                throw new Exception("[StagingHelper.LogSynchrnoizationError]: Server ID is not set.");
            }

            try
            {
                StagingTaskInfo ti = StagingTaskInfoProvider.GetTaskInfo(taskId);
                if (ti != null)
                {
                    // Set sync log
                    SyncLogInfoProvider.SetSyncLogInfo(new SyncLogInfo
                    {
                        SyncLogTaskID = taskId,
                        SyncLogServerID = serverId,
                        SyncLogError = result,
                        SyncLogTime = DateTime.Now
                    });

                    // Set synchronization info
                    SynchronizationInfo syncInfo = SynchronizationInfoProvider.GetSynchronizationInfo(taskId, serverId);
                    if (syncInfo == null)
                    {
                        syncInfo = new SynchronizationInfo();
                        syncInfo.SynchronizationServerID = serverId;
                        syncInfo.SynchronizationTaskID = taskId;
                    }
                    syncInfo.SynchronizationLastRun = DateTime.Now;
                    syncInfo.SynchronizationErrorMessage = result;
                    SynchronizationInfoProvider.SetSynchronizationInfo(syncInfo);
                }
            }
            catch
            {
                // Incase any exception is thrown, never fail synchronization
            }
        }
    }
}
