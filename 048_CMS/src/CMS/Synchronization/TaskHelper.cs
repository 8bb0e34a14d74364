using System;

namespace CMS.Synchronization
{
    /// <summary>
    /// Task type conversions.
    /// </summary>
    public static class TaskHelper
    {
        /// <summary>
        /// Returns the task type code stored with the task: the upper case name of the type.
        /// </summary>
        /// <param name="taskType">Task type</param>
        public static string GetTaskTypeString(TaskTypeEnum taskType)
        {
            return taskType.ToString().ToUpperInvariant();
        }


        /// <summary>
        /// Returns the task type of the code, <see cref="TaskTypeEnum.Unknown"/> for an unknown code.
        /// </summary>
        /// <param name="taskType">Task type code</param>
        public static TaskTypeEnum GetTaskTypeEnum(string taskType)
        {
            TaskTypeEnum result;

            return Enum.TryParse(taskType, true, out result) ? result : TaskTypeEnum.Unknown;
        }
    }
}
