/*
 * Hooks the activity-logged event so that each logged activity not yet processed is converted to
 * an activity record and queued on the shared activity queue.
 */
using System;

using CMS.Core;

namespace CMS.Activities
{
    internal class ActivitiesHandlers
    {
        /// <summary>
        /// Initializes the handlers.
        /// </summary>
        public static void Init()
        {
            ActivityEvents.ActivityLogged.After += LogActivityInfoToDatabase;
        }


        [Obsolete("Mark obsolete to be able to consume obsolete argument")]
        private static void LogActivityInfoToDatabase(object sender, ActivityLoggedEventArgs e)
        {
            var activityData = e.ActivityData;

            // Data built from an existing record by ConvertToActivityData is marked as already
            // processed, so it is not queued again.
            if (activityData.IsAlreadyProcessed)
            {
                return;
            }

            var activityDto = new Internal.ActivityDto(Internal.ActivityInfoConverter.FromActivityData(activityData));

            ObjectFactory<IActivityQueue>.StaticSingleton().EnqueueActivity(activityDto);
        }
    }
}
