using System;

namespace CMS.Activities
{
    /// <summary>
    /// Activity performed by a contact.
    /// </summary>
    public interface IActivityInfo
    {
        /// <summary>
        /// ID of the activity.
        /// </summary>
        int ActivityID { get; }

        /// <summary>
        /// Time the activity was logged.
        /// </summary>
        DateTime ActivityCreated { get; }

        /// <summary>
        /// Activity type.
        /// </summary>
        string ActivityType { get; }

        /// <summary>
        /// ID of the contact who performed the activity.
        /// </summary>
        int ActivityContactID { get; }

        /// <summary>
        /// ID of the site of the activity.
        /// </summary>
        int ActivitySiteID { get; }

        /// <summary>
        /// Activity title.
        /// </summary>
        string ActivityTitle { get; }

        /// <summary>
        /// ID of the activity item.
        /// </summary>
        int ActivityItemID { get; }

        /// <summary>
        /// URL of the activity.
        /// </summary>
        string ActivityURL { get; }

        /// <summary>
        /// ID of the page node of the activity.
        /// </summary>
        int ActivityNodeID { get; }

        /// <summary>
        /// ID of the activity item detail.
        /// </summary>
        int ActivityItemDetailID { get; }

        /// <summary>
        /// Value of the activity.
        /// </summary>
        string ActivityValue { get; }

        /// <summary>
        /// IP address of the contact.
        /// </summary>
        string ActivityIPAddress { get; }

        /// <summary>
        /// Campaign of the activity.
        /// </summary>
        string ActivityCampaign { get; }

        /// <summary>
        /// URL referrer.
        /// </summary>
        string ActivityURLReferrer { get; }

        /// <summary>
        /// Culture of the activity.
        /// </summary>
        string ActivityCulture { get; }

        /// <summary>
        /// A/B test variant name.
        /// </summary>
        string ActivityABVariantName { get; }

        /// <summary>
        /// MVT combination name.
        /// </summary>
        string ActivityMVTCombinationName { get; }
    }
}
