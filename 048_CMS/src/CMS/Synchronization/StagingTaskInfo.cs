using System;
using System.Data;

using CMS.DataEngine;

namespace CMS.Synchronization
{
    /// <summary>
    /// Content staging task.
    /// </summary>
    public class StagingTaskInfo : AbstractInfo<StagingTaskInfo>, ISynchronizationTask
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "staging.task";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(StagingTaskInfoProvider), OBJECT_TYPE, "Staging.Task", "TaskID", null, null, null, null, null, null, null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Task ID.
        /// </summary>
        public virtual int TaskID
        {
            get
            {
                return GetIntegerValue("TaskID", 0);
            }
            set
            {
                SetValue("TaskID", value);
            }
        }

        /// <summary>
        /// Task title.
        /// </summary>
        public virtual string TaskTitle
        {
            get
            {
                return GetStringValue("TaskTitle", null);
            }
            set
            {
                SetValue("TaskTitle", value);
            }
        }

        /// <summary>
        /// ID of the site of the task object, 0 for a global object.
        /// </summary>
        public virtual int TaskSiteID
        {
            get
            {
                return GetIntegerValue("TaskSiteID", 0);
            }
            set
            {
                SetValue("TaskSiteID", value);
            }
        }

        /// <summary>
        /// Object type of the task object.
        /// </summary>
        public virtual string TaskObjectType
        {
            get
            {
                return GetStringValue("TaskObjectType", null);
            }
            set
            {
                SetValue("TaskObjectType", value);
            }
        }

        /// <summary>
        /// Data of the task.
        /// </summary>
        public virtual string TaskData
        {
            get
            {
                return GetStringValue("TaskData", null);
            }
            set
            {
                SetValue("TaskData", value);
            }
        }

        /// <summary>
        /// Time the task was logged.
        /// </summary>
        public virtual DateTime TaskTime
        {
            get
            {
                return GetDateTimeValue("TaskTime", DateTime.MinValue);
            }
            set
            {
                SetValue("TaskTime", value);
            }
        }



        /// <summary>
        /// Task type.
        /// </summary>
        public virtual TaskTypeEnum TaskType
        {
            get
            {
                return TaskHelper.GetTaskTypeEnum(GetStringValue("TaskType", ""));
            }
            set
            {
                SetValue("TaskType", TaskHelper.GetTaskTypeString(value));
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public StagingTaskInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public StagingTaskInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
