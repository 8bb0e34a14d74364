using CMS.Base;

namespace CMS.Synchronization
{
    /// <summary>
    /// Events of the content staging.
    /// </summary>
    public static class StagingEvents
    {
        /// <summary>
        /// Raised around the synchronization of a set of tasks.
        /// </summary>
        public static AdvancedHandler Synchronize = new AdvancedHandler();


        /// <summary>
        /// Raised around the synchronization of one task.
        /// </summary>
        public static StagingTaskHandler SynchronizeTask = new StagingTaskHandler();
    }
}
