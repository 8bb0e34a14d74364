using System;

using CMS;
using CMS.Activities;
using CMS.Activities.Internal;
using CMS.Base;
using CMS.Core;

[assembly: RegisterWrapper(typeof(IActivityLogService), typeof(ActivityLogService))]

namespace CMS.Activities
{
    /// <summary>
    /// Logs the activities: the initializer fills a new activity, which goes to the activity queue that stores it.
    /// </summary>
    internal class ActivityLogService : IActivityLogService
    {
        /// <summary>
        /// Creates the activity with the initializer and stores it. Activities without a contact are not logged.
        /// </summary>
        /// <param name="activityInitializer">Initializer that fills the activity</param>
        /// <param name="checkViewModel">If true, the activity is logged only while a request of the live site is served</param>
        public void Log(IActivityInitializer activityInitializer, bool checkViewModel)
        {
            if (checkViewModel && !Service.Resolve<ISiteService>().IsLiveSite)
            {
                return;
            }

            var site = Service.Resolve<ISiteService>().CurrentSite;
            var activity = new ActivityInfo
            {
                ActivityType = activityInitializer.ActivityType,
                ActivityCreated = DateTime.Now,
                ActivitySiteID = (site != null) ? site.SiteID : 0
            };
            activityInitializer.Initialize(activity);

            if (activity.ActivityContactID > 0)
            {
                Service.Resolve<IActivityQueue>().EnqueueActivity(new ActivityDto(activity));
            }
        }
    }
}
