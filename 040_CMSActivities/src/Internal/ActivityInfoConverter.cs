/*
 * Maps between the legacy ActivityData field set and the ActivityInfo record, field by field, in
 * both directions. FromActivityData builds one new ActivityInfo per input, and the collection
 * overload reuses it lazily. ConvertToActivityData turns any IActivityInfo back into ActivityData
 * marked as already processed, so the logging handler skips it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CMS.Activities.Internal
{
    [Obsolete("ActivityData should no longer be used. For manipulating with activity, use IActivityData")]
    public class ActivityInfoConverter
    {
        public static IEnumerable<ActivityInfo> FromActivityData(IEnumerable<ActivityData> activitiesData)
        {
            // Select defers the work, so each item is converted only when the result is
            // enumerated, and a null element throws at that point rather than here.
            return activitiesData.Select(FromActivityData);
        }


        public static ActivityInfo FromActivityData(ActivityData activityData)
        {
            // TitleData and OtherParams have no counterpart here and are dropped. ActivityID takes
            // ProcessedActivityID, which is 0 unless it was set.
            var newActivity = new ActivityInfo
            {
                ActivityCreated = activityData.LogTime,
                ActivityType = activityData.Type,
                ActivityContactID = activityData.ContactID,
                ActivitySiteID = activityData.SiteID,
                ActivityTitle = activityData.Title,
                ActivityItemID = activityData.ItemID,
                ActivityURL = activityData.URL,
                ActivityNodeID = activityData.NodeID,
                ActivityItemDetailID = activityData.ItemDetailID,
                ActivityValue = activityData.Value,
                ActivityIPAddress = activityData.IP,
                ActivityCampaign = activityData.Campaign,
                ActivityURLReferrer = activityData.URLReferrer,
                ActivityCulture = activityData.Culture,
                ActivityID = activityData.ProcessedActivityID,
                ActivityABVariantName = activityData.ABVariantName,
                ActivityMVTCombinationName = activityData.MVTCombinationName
            };

            return newActivity;
        }


        public static ActivityData ConvertToActivityData(IActivityInfo activity)
        {
            // IActivityInfo carries neither TitleData nor OtherParams, so they get an empty value
            // and a new empty dictionary. IsAlreadyProcessed is true and ProcessedActivityID keeps
            // the source ActivityID, so the record is not queued again.
            return new ActivityData
            {
                LogTime = activity.ActivityCreated,
                ContactID = activity.ActivityContactID,
                SiteID = activity.ActivitySiteID,
                Type = activity.ActivityType,
                Title = activity.ActivityTitle,
                TitleData = "",
                ItemID = activity.ActivityItemID,
                URL = activity.ActivityURL,
                ItemDetailID = activity.ActivityItemDetailID,
                NodeID = activity.ActivityNodeID,
                Value = activity.ActivityValue,
                IP = activity.ActivityIPAddress,
                Campaign = activity.ActivityCampaign,
                URLReferrer = activity.ActivityURLReferrer,
                Culture = activity.ActivityCulture,
                OtherParams = new Dictionary<string, string>(),
                IsAlreadyProcessed = true,
                ProcessedActivityID = activity.ActivityID,
                MVTCombinationName = activity.ActivityMVTCombinationName,
                ABVariantName = activity.ActivityABVariantName
            };
        }
    }
}
