using System;
using System.Xml.Linq;

using CMS.DataEngine;
using CMS.Helpers;

namespace CMS.Synchronization
{
    /// <summary>
    /// Logs the staging tasks of the changed objects and documents.
    /// </summary>
    public class SyncHelper
    {
        #region "Properties"

        /// <summary>
        /// Kind of the logged operation. Staging tasks are logged for <see cref="OperationTypeEnum.Synchronization"/>.
        /// </summary>
        public OperationTypeEnum OperationType
        {
            get;
            set;
        }


        /// <summary>
        /// Name of the site of the changed object, null for a global object.
        /// </summary>
        public string SiteName
        {
            get;
            set;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns a new helper.
        /// </summary>
        public static SyncHelper GetInstance()
        {
            return new SyncHelper();
        }


        /// <summary>
        /// Logs the staging task of the change. Returns the task, null if no staging task is logged for the operation.
        /// </summary>
        /// <param name="taskType">Task type</param>
        /// <param name="relatedNodeGUID">GUID of the changed document node</param>
        /// <param name="objectType">Object type of the changed object</param>
        /// <param name="objectGUID">GUID of the changed object</param>
        /// <param name="sync">If true, the task waits for each enabled server of the site</param>
        public StagingTaskInfo ProcessTask(TaskTypeEnum taskType, string relatedNodeGUID, string objectType, string objectGUID, bool sync)
        {
            if (OperationType != OperationTypeEnum.Synchronization)
            {
                return null;
            }

            int siteId = String.IsNullOrEmpty(SiteName) ? 0 : ValidationHelper.GetInteger(ConnectionHelper.ExecuteScalar("SELECT SiteID FROM CMS_Site WHERE SiteName = @SiteName", new QueryDataParameters { { "@SiteName", SiteName } }), 0);

            var task = new StagingTaskInfo
            {
                TaskType = taskType,
                TaskTitle = TaskHelper.GetTaskTypeString(taskType) + " " + objectType + " " + (objectGUID ?? relatedNodeGUID),
                TaskSiteID = siteId,
                TaskObjectType = objectType,
                TaskData = new XElement("task", new XElement("nodeGUID", relatedNodeGUID), new XElement("objectGUID", objectGUID)).ToString(),
                TaskTime = DateTime.Now
            };
            StagingTaskInfoProvider.SetTaskInfo(task);

            if (sync)
            {
                foreach (var server in ServerInfoProvider.GetEnabledServers(siteId))
                {
                    SynchronizationInfoProvider.SetSynchronizationInfo(new SynchronizationInfo { SynchronizationTaskID = task.TaskID, SynchronizationServerID = server.ServerID });
                }
            }

            return task;
        }

        #endregion
    }
}
