using CMS.Base;

namespace CMS.Synchronization
{
    /// <summary>
    /// Handler of the event of a synchronized task.
    /// </summary>
    public class StagingTaskHandler : AdvancedHandler<StagingTaskHandler, StagingTaskEventArgs>
    {
        /// <summary>
        /// Starts the event.
        /// </summary>
        /// <param name="task">Synchronized task</param>
        public StagingTaskHandler StartEvent(StagingTaskInfo task)
        {
            return StartEvent(new StagingTaskEventArgs { Task = task }, true);
        }
    }
}
