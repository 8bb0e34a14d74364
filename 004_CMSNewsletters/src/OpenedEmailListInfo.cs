using System;
using System.Collections.Generic;
using System.Data;

using CMS.DataEngine;

namespace CMS.Newsletters
{
    /// <summary>
    /// Represents a statistic about emails opened by subscribers - data structure with parameters: IssueID, SubscriberID, SubscriberFullName, SubscriberEmail, OpenedWhen.
    /// </summary>
    internal class OpenedEmailListInfo : AbstractInfo<OpenedEmailListInfo>
    {
        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "newsletter.openedemaillist";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(OBJECT_TYPE, OpenedEmailInfo.TYPEINFO);


        /// <summary>
        /// Column names.
        /// </summary>
        public override System.Collections.Generic.List<string> ColumnNames
        {
            get
            {
                // The list must stay in step with the columns produced by SelectIssueOpeners,
                // since loaded rows are read through these names.
                return CombineColumnNames("IssueID",
                                        "SubscriberID",
                                        "SubscriberFullName",
                                        "SubscriberEmail",
                                        "OpenedWhen");
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        public OpenedEmailListInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor. Loading constructor.
        /// </summary>
        /// <param name="dr">Values of the properties that are loaded into the newly initialized object.</param>
        public OpenedEmailListInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }


        /// <summary>
        /// Gets the issue openers query.
        /// </summary>
        protected override IDataQuery GetDataQueryInternal()
        {
            // Data comes from the named SelectIssueOpeners query on newsletter.openedemail, which
            // makes this a read-only reporting view of issue openers.
            return new DataQuery("newsletter.openedemail", "SelectIssueOpeners");
        }
    }
}
