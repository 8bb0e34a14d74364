using System.Collections.Concurrent;

using CMS.Activities.Internal;
using CMS.Base;

namespace CMS.Activities
{
    /// <summary>
    /// Keeps the activities in memory; a worker run at the end of the request stores the queued activities.
    /// </summary>
    internal class ActivityMemoryQueue : IActivityQueue
    {
        private readonly ConcurrentQueue<ActivityDto> mQueue = new ConcurrentQueue<ActivityDto>();


        /// <summary>
        /// Adds the activity to the queue and queues the worker that stores the activities.
        /// </summary>
        /// <param name="activity">Activity</param>
        public void EnqueueActivity(ActivityDto activity)
        {
            mQueue.Enqueue(activity);
            CMSWorkerQueue.QueueWorker(StoreActivities, "ActivityMemoryQueue");
        }


        /// <summary>
        /// Inserts the queued activities into the database.
        /// </summary>
        private void StoreActivities()
        {
            ActivityDto activity;
            while (mQueue.TryDequeue(out activity))
            {
                activity.ActivityInfo.Insert();
            }
        }
    }
}
