using System;

namespace CMS.Core
{
    /// <summary>
    /// Definition of a web farm task: a task of this type received from another server runs <see cref="Execute"/>.
    /// </summary>
    public class WebFarmTask
    {
        #region "Properties"

        /// <summary>
        /// Task type.
        /// </summary>
        public string Type
        {
            get;
            set;
        }


        /// <summary>
        /// Action run for the task, with the target, the data and the binary data of the task.
        /// </summary>
        public Action<string, string[], BinaryData> Execute
        {
            get;
            set;
        }


        /// <summary>
        /// True if the task only changes the memory of the server.
        /// </summary>
        public bool IsMemoryTask
        {
            get;
            set;
        }

        #endregion
    }
}
