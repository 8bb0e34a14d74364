using CMS.Activities.Internal;

namespace CMS.Activities
{
    /// <summary>
    /// Queue of the activities to be stored.
    /// </summary>
    public interface IActivityQueue
    {
        /// <summary>
        /// Adds the activity to the queue.
        /// </summary>
        /// <param name="activity">Activity</param>
        void EnqueueActivity(ActivityDto activity);
    }
}
