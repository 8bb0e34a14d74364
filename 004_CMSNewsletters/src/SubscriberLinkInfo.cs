using System;
using System.Data;
using System.Collections.Generic;

using CMS.DataEngine;

namespace CMS.Newsletters
{
    /// <summary>
    /// Represents a statistic of link clicking by a subscriber.
    /// </summary>
    [RegisterObject(typeof(SubscriberLinkInfoProvider))]
    public class SubscriberLinkInfo : AbstractInfo<SubscriberLinkInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "newsletter.subscriberlink";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(SubscriberLinkInfoProvider), OBJECT_TYPE, "Newsletter.SubscriberLink", "SubscriberLinkID", null, null, null, null, null, null, "SubscriberID", NewsletterObjectType.SUBSCRIBER)
        {
            DependsOn = new List<ObjectDependency>()
            {
                new ObjectDependency("LinkID", LinkInfo.OBJECT_TYPE, ObjectDependencyEnum.Binding),
            },
            LogSynchronization = SynchronizationTypeEnum.None,
            LogEvents = false,
            IsBinding = true,
            RegisterAsBindingToObjectTypes = new List<string>()
            {
                NewsletterObjectType.SUBSCRIBER,
                NewsletterObjectType.USER_SUBSCRIBER,
                NewsletterObjectType.ROLE_SUBSCRIBER,
                NewsletterObjectType.CONTACT_GROUP_SUBSCRIBER,
                NewsletterObjectType.CONTACT_SUBSCRIBER
            },
            ContainsMacros = false
        };

        #endregion


        #region "Properties"

        /// <summary>
        /// Link ID.
        /// </summary>
        [DatabaseField]
        public virtual int LinkID
        {
            get
            {
                // Missing or null values read as 0, so an unset LinkID cannot be told apart from a
                // zero one here.
                return GetIntegerValue("LinkID", 0);
            }
            set
            {
                // LinkID is declared as a binding dependency on the link object type, so it should
                // refer to an existing link.
                SetValue("LinkID", value);
            }
        }


        /// <summary>
        /// Subscriber ID.
        /// </summary>
        [DatabaseField]
        public virtual int SubscriberID
        {
            get
            {
                // SubscriberID is the parent column towards the subscriber object type, so the
                // record belongs to that subscriber.
                return GetIntegerValue("SubscriberID", 0);
            }
            set
            {
                SetValue("SubscriberID", value);
            }
        }


        /// <summary>
        /// Number of clicks.
        /// </summary>
        [DatabaseField]
        public virtual int Clicks
        {
            get
            {
                // A record with no stored click count reads as 0 clicks.
                return GetIntegerValue("Clicks", 0);
            }
            set
            {
                // The value is stored as given; nothing here increments it or rejects a negative
                // count.
                SetValue("Clicks", value);
            }
        }


        /// <summary>
        /// Subscriber link ID.
        /// </summary>
        [DatabaseField]
        public virtual int SubscriberLinkID
        {
            get
            {
                // Primary key column; 0 means the record has not yet been saved.
                return GetIntegerValue("SubscriberLinkID", 0);
            }
            set
            {
                SetValue("SubscriberLinkID", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public SubscriberLinkInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor. Loading constructor.
        /// </summary>
        /// <param name="SubscriberLinkInfoRow">Values of the properties that are loaded into the newly initialized object.</param>
        public SubscriberLinkInfo(DataRow SubscriberLinkInfoRow)
            : base(TYPEINFO, SubscriberLinkInfoRow)
        {
        }


        /// <summary>
        /// Constructor. Loading constructor.
        /// </summary>
        /// <param name="subLinkInfo">Source object for loading.</param>
        /// <param name="keepSourceData">If true, source data container A (<see cref="AbstractInfo{TInfo}.DataClass"/>) is passed to the newly created object, otherwise the container is cloned.
        /// Cloning is deep, it ensures that whole container object hierarchy is cloned.</param>
        public SubscriberLinkInfo(SubscriberLinkInfo subLinkInfo, bool keepSourceData)
            : base(TYPEINFO, subLinkInfo.DataClass, keepSourceData)
        {
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Deletes object from database.
        /// </summary>
        protected override void DeleteObject()
        {
            // Deletion goes through the provider so any provider override also applies to deletes
            // made from the object.
            SubscriberLinkInfoProvider.DeleteSubscriberLinkInfo(this);
        }


        /// <summary>
        /// Updates object in database.
        /// </summary>
        protected override void SetObject()
        {
            // Saving goes through the provider, which performs an update or an insert.
            SubscriberLinkInfoProvider.SetSubscriberLinkInfo(this);
        }

        #endregion
    }
}
