using System;
using System.Data;

using CMS.DataEngine;

namespace CMS.Activities
{
    /// <summary>
    /// Activity performed by a contact, stored in the OM_Activity table.
    /// </summary>
    public class ActivityInfo : AbstractInfo<ActivityInfo>, IActivityInfo
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "om.activity";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(null, OBJECT_TYPE, "OM.Activity", "ActivityID", null, null, null, "ActivityTitle", null, "ActivitySiteID", null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// ID of the activity.
        /// </summary>
        public virtual int ActivityID
        {
            get
            {
                return GetIntegerValue("ActivityID", 0);
            }
            set
            {
                SetValue("ActivityID", value);
            }
        }

        /// <summary>
        /// Time the activity was logged.
        /// </summary>
        public virtual DateTime ActivityCreated
        {
            get
            {
                return GetDateTimeValue("ActivityCreated", DateTime.MinValue);
            }
            set
            {
                SetValue("ActivityCreated", value);
            }
        }

        /// <summary>
        /// Activity type.
        /// </summary>
        public virtual string ActivityType
        {
            get
            {
                return GetStringValue("ActivityType", null);
            }
            set
            {
                SetValue("ActivityType", value);
            }
        }

        /// <summary>
        /// ID of the contact who performed the activity.
        /// </summary>
        public virtual int ActivityContactID
        {
            get
            {
                return GetIntegerValue("ActivityContactID", 0);
            }
            set
            {
                SetValue("ActivityContactID", value);
            }
        }

        /// <summary>
        /// ID of the site of the activity.
        /// </summary>
        public virtual int ActivitySiteID
        {
            get
            {
                return GetIntegerValue("ActivitySiteID", 0);
            }
            set
            {
                SetValue("ActivitySiteID", value);
            }
        }

        /// <summary>
        /// Activity title.
        /// </summary>
        public virtual string ActivityTitle
        {
            get
            {
                return GetStringValue("ActivityTitle", null);
            }
            set
            {
                SetValue("ActivityTitle", value);
            }
        }

        /// <summary>
        /// ID of the activity item.
        /// </summary>
        public virtual int ActivityItemID
        {
            get
            {
                return GetIntegerValue("ActivityItemID", 0);
            }
            set
            {
                SetValue("ActivityItemID", value);
            }
        }

        /// <summary>
        /// URL of the activity.
        /// </summary>
        public virtual string ActivityURL
        {
            get
            {
                return GetStringValue("ActivityURL", null);
            }
            set
            {
                SetValue("ActivityURL", value);
            }
        }

        /// <summary>
        /// ID of the page node of the activity.
        /// </summary>
        public virtual int ActivityNodeID
        {
            get
            {
                return GetIntegerValue("ActivityNodeID", 0);
            }
            set
            {
                SetValue("ActivityNodeID", value);
            }
        }

        /// <summary>
        /// ID of the activity item detail.
        /// </summary>
        public virtual int ActivityItemDetailID
        {
            get
            {
                return GetIntegerValue("ActivityItemDetailID", 0);
            }
            set
            {
                SetValue("ActivityItemDetailID", value);
            }
        }

        /// <summary>
        /// Value of the activity.
        /// </summary>
        public virtual string ActivityValue
        {
            get
            {
                return GetStringValue("ActivityValue", null);
            }
            set
            {
                SetValue("ActivityValue", value);
            }
        }

        /// <summary>
        /// IP address of the contact.
        /// </summary>
        public virtual string ActivityIPAddress
        {
            get
            {
                return GetStringValue("ActivityIPAddress", null);
            }
            set
            {
                SetValue("ActivityIPAddress", value);
            }
        }

        /// <summary>
        /// Campaign of the activity.
        /// </summary>
        public virtual string ActivityCampaign
        {
            get
            {
                return GetStringValue("ActivityCampaign", null);
            }
            set
            {
                SetValue("ActivityCampaign", value);
            }
        }

        /// <summary>
        /// URL referrer.
        /// </summary>
        public virtual string ActivityURLReferrer
        {
            get
            {
                return GetStringValue("ActivityURLReferrer", null);
            }
            set
            {
                SetValue("ActivityURLReferrer", value);
            }
        }

        /// <summary>
        /// Culture of the activity.
        /// </summary>
        public virtual string ActivityCulture
        {
            get
            {
                return GetStringValue("ActivityCulture", null);
            }
            set
            {
                SetValue("ActivityCulture", value);
            }
        }

        /// <summary>
        /// A/B test variant name.
        /// </summary>
        public virtual string ActivityABVariantName
        {
            get
            {
                return GetStringValue("ActivityABVariantName", null);
            }
            set
            {
                SetValue("ActivityABVariantName", value);
            }
        }

        /// <summary>
        /// MVT combination name.
        /// </summary>
        public virtual string ActivityMVTCombinationName
        {
            get
            {
                return GetStringValue("ActivityMVTCombinationName", null);
            }
            set
            {
                SetValue("ActivityMVTCombinationName", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public ActivityInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public ActivityInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
