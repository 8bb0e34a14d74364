using CMS.Base;

namespace CMS.Synchronization
{
    /// <summary>
    /// Arguments of the event of a synchronized task.
    /// </summary>
    public class StagingTaskEventArgs : CMSEventArgs
    {
        /// <summary>
        /// Synchronized task.
        /// </summary>
        public StagingTaskInfo Task
        {
            get;
            set;
        }
    }
}
