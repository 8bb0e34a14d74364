using System;
using System.Collections.Generic;

using CMS.Activities.Internal;

namespace CMS.Activities
{
    /// <summary>
    /// Represents struct which stores data about activity.
    /// </summary>
    [Obsolete("Use IActivityInfo instead.")]
    public class ActivityData
    {
        /// <summary>
        /// Gets or sets the datetime log inidicates when activity was logged.
        /// </summary>
        public DateTime LogTime;


        /// <summary>
        /// Gets or sets the activity contact id. Contact witch activity belongs to.
        /// </summary>
        public int ContactID;


        /// <summary>
        /// Gets or sets site id witch activity log corresponds to.
        /// </summary>
        public int SiteID;


        /// <summary>
        /// Gets or sets the activity type.
        /// </summary>
        public string Type;


        /// <summary>
        /// Gets or sets the activity title describing occured action.
        /// </summary>
        public string Title;


        /// <summary>
        /// Gets or sets additional data for activity title.
        /// </summary>
        public string TitleData;


        /// <summary>
        /// Gets or sets the activity item id.
        /// </summary>
        public int ItemID;


        /// <summary>
        /// Gets or sets the activity url path.
        /// </summary>
        public string URL;


        /// <summary>
        /// Gets or sets the activity item detail id as used in Ecommerce.
        /// </summary>
        public int ItemDetailID;


        /// <summary>
        /// Gets or sets the activity item node id
        /// </summary>
        public int NodeID;


        /// <summary>
        /// Gets or sets the activity item value.
        /// </summary>
        public string Value;


        /// <summary>
        /// Gets or sets the contact IP address.
        /// </summary>
        public string IP;


        /// <summary>
        /// Gets or sets the activity campaign.
        /// </summary>
        public string Campaign;


        /// <summary>
        /// Gets or sets contact url referrer.
        /// </summary>
        public string URLReferrer;


        /// <summary>
        /// Gets or sets contact culture.
        /// </summary>
        public string Culture;


        /// <summary>
        /// Gets or sets other params - this is not used in web-anlaytics directly.
        /// </summary>
        public Dictionary<string, string> OtherParams;


        /// <summary>
        /// Indicates if activity was processed (logged) before.
        /// </summary>
        public bool IsAlreadyProcessed;


        /// <summary>
        /// Activity ID, set only when IsAlreadyProcessed is true.
        /// </summary>
        public int ProcessedActivityID;


        /// <summary>
        /// Gets or sets AB variant name.
        /// </summary>
        public string ABVariantName;


        /// <summary>
        /// Gets or sets MVT combinations names separated by the CMS.Base.MVTHelper.MVT_COMBINATION_SEPARATOR (10 char).
        /// </summary>
        public string MVTCombinationName;


        /// <summary>
        /// Constructor.
        /// </summary>
        public ActivityData()
        {
            LogTime = DateTime.Now;
        }
    }
}
