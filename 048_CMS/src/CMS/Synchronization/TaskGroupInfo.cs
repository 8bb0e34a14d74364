using System.Data;

using CMS.DataEngine;

namespace CMS.Synchronization
{
    /// <summary>
    /// Group of staging tasks (table Staging_TaskGroup).
    /// </summary>
    public class TaskGroupInfo : AbstractInfo<TaskGroupInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "staging.taskgroup";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(null, OBJECT_TYPE, "Staging.TaskGroup", "TaskGroupID", null, null, "TaskGroupCodeName", "TaskGroupCodeName", null, null, null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Task group ID.
        /// </summary>
        public virtual int TaskGroupID
        {
            get
            {
                return GetIntegerValue("TaskGroupID", 0);
            }
            set
            {
                SetValue("TaskGroupID", value);
            }
        }


        /// <summary>
        /// Code name of the task group.
        /// </summary>
        public virtual string TaskGroupCodeName
        {
            get
            {
                return GetStringValue("TaskGroupCodeName", "");
            }
            set
            {
                SetValue("TaskGroupCodeName", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public TaskGroupInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public TaskGroupInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
