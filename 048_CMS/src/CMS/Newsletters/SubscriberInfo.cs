using System.Data;

using CMS.DataEngine;

namespace CMS.Newsletters
{
    /// <summary>
    /// Newsletter subscriber (table Newsletter_Subscriber): an e-mail address or a subscribed object such as a persona.
    /// </summary>
    public class SubscriberInfo : AbstractInfo<SubscriberInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "newsletter.subscriber";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(SubscriberInfoProvider), OBJECT_TYPE, "Newsletter.Subscriber", "SubscriberID", null, null, null, "SubscriberFullName", null, null, null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Subscriber ID.
        /// </summary>
        public virtual int SubscriberID
        {
            get
            {
                return GetIntegerValue("SubscriberID", 0);
            }
            set
            {
                SetValue("SubscriberID", value);
            }
        }


        /// <summary>
        /// E-mail of the subscriber.
        /// </summary>
        public virtual string SubscriberEmail
        {
            get
            {
                return GetStringValue("SubscriberEmail", "");
            }
            set
            {
                SetValue("SubscriberEmail", value);
            }
        }


        /// <summary>
        /// First name.
        /// </summary>
        public virtual string SubscriberFirstName
        {
            get
            {
                return GetStringValue("SubscriberFirstName", "");
            }
            set
            {
                SetValue("SubscriberFirstName", value);
            }
        }


        /// <summary>
        /// Last name.
        /// </summary>
        public virtual string SubscriberLastName
        {
            get
            {
                return GetStringValue("SubscriberLastName", "");
            }
            set
            {
                SetValue("SubscriberLastName", value);
            }
        }


        /// <summary>
        /// Full name.
        /// </summary>
        public virtual string SubscriberFullName
        {
            get
            {
                return GetStringValue("SubscriberFullName", "");
            }
            set
            {
                SetValue("SubscriberFullName", value);
            }
        }


        /// <summary>
        /// Object type of the subscribed object (e.g. personas.persona), empty for an e-mail subscriber.
        /// </summary>
        public virtual string SubscriberType
        {
            get
            {
                return GetStringValue("SubscriberType", "");
            }
            set
            {
                SetValue("SubscriberType", value);
            }
        }


        /// <summary>
        /// ID of the subscribed object.
        /// </summary>
        public virtual int SubscriberRelatedID
        {
            get
            {
                return GetIntegerValue("SubscriberRelatedID", 0);
            }
            set
            {
                SetValue("SubscriberRelatedID", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public SubscriberInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public SubscriberInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }


        /// <summary>
        /// Constructor, copies the values of the subscriber.
        /// </summary>
        /// <param name="subscriber">Subscriber</param>
        /// <param name="keepSourceData">If true, the copy keeps the ID of the subscriber</param>
        public SubscriberInfo(SubscriberInfo subscriber, bool keepSourceData)
            : base(TYPEINFO, subscriber.DataClass, keepSourceData)
        {
        }

        #endregion
    }
}
