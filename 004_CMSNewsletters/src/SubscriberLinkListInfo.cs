using System;
using System.Collections.Generic;
using System.Data;

using CMS.DataEngine;

namespace CMS.Newsletters
{
    /// <summary>
    /// Represents a statistic about who clicked on a link - data structure with parameters: LinkID, SubscriberID, SubscriberFullName, SubscriberEmail, Clicks.
    /// </summary>
    internal class SubscriberLinkListInfo : AbstractInfo<SubscriberLinkListInfo>
    {
        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "newsletter.subscriberlinklist";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(OBJECT_TYPE, SubscriberLinkInfo.TYPEINFO);


        /// <summary>
        /// Column names.
        /// </summary>
        public override System.Collections.Generic.List<string> ColumnNames
        {
            get
            {
                // SubscriberFullName and SubscriberEmail are not columns of the subscriber link
                // record itself, so the selectlinkclickers query must supply them along with these
                // other names.
                return CombineColumnNames("LinkID",
                                        "SubscriberID",
                                        "SubscriberFullName",
                                        "SubscriberEmail",
                                        "Clicks");
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        public SubscriberLinkListInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor. Loading constructor.
        /// </summary>
        /// <param name="dr">Values of the properties that are loaded into the newly initialized object.</param>
        public SubscriberLinkListInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }


        /// <summary>
        /// Gets the Subscriber query.
        /// </summary>
        protected override IDataQuery GetDataQueryInternal()
        {
            // Rows come from the named selectlinkclickers query on newsletter.subscriberlink, so
            // this type offers a read-only list of who clicked a link.
            return new DataQuery("newsletter.subscriberlink", "selectlinkclickers");
        }
    }
}
