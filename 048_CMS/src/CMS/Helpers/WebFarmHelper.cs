using CMS.Base;
using CMS.Core;

namespace CMS.Helpers
{
    /// <summary>
    /// Registers and runs the web farm tasks.
    /// </summary>
    public static class WebFarmHelper
    {
        #region "Variables"

        private static readonly StringSafeDictionary<WebFarmTask> mTasks = new StringSafeDictionary<WebFarmTask>();

        #endregion


        #region "Methods"

        /// <summary>
        /// Registers the task definition under its type.
        /// </summary>
        /// <param name="task">Task definition</param>
        public static void RegisterTask(WebFarmTask task)
        {
            mTasks[task.Type] = task;
        }


        /// <summary>
        /// Runs a task received from another server through the definition registered for its type.
        /// Returns false if no definition is registered for the type.
        /// </summary>
        /// <param name="taskType">Task type</param>
        /// <param name="target">Task target</param>
        /// <param name="data">Task data</param>
        /// <param name="binaryData">Binary data of the task</param>
        public static bool ProcessTask(string taskType, string target, string[] data, BinaryData binaryData = null)
        {
            var task = mTasks[taskType];
            task?.Execute(target, data, binaryData);

            return task != null;
        }

        #endregion
    }
}
