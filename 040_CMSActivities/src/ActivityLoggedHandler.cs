using System;

namespace CMS.Activities
{
    /// <summary>
    /// Provides arguments for event handlers of event provided by the web analytics.
    /// </summary>
    [Obsolete("This event arguments should no longer be used. Use ActivityBulkInsertPerformed or ActivityProcessedInLogService events instead.")]
    public class ActivityLoggedEventArgs : CMS.Base.CMSEventArgs
    {
        /// <summary>
        /// Stores data about activity.
        /// </summary>
        public ActivityData ActivityData
        {
            get;
            set;
        }
    }


    /// <summary>
    /// The handler class for LogActivity custom event.
    /// </summary>
    [Obsolete("This event handler should no longer be used. Use ActivityBulkInsertPerformed or ActivityProcessedInLogService events instead.")]
    public class ActivityLoggedHandler : CMS.Base.AdvancedHandler<ActivityLoggedHandler, ActivityLoggedEventArgs>
    {
        /// <summary>
        /// Starts the event.
        /// </summary>
        /// <param name="activityData">
        /// Stores data about activity.
        /// </param>
        public ActivityLoggedHandler StartEvent(ActivityData activityData)
        {
            var args = new ActivityLoggedEventArgs
            {
                ActivityData = activityData
            };

            return StartEvent(args, true);
        }
    }
}
