using System;
using System.Collections.Generic;
using System.Data;

using CMS.DataEngine;
using CMS.Helpers;

namespace CMS.Newsletters
{
    /// <summary>
    /// Represents a statistic of link clicking by subscribers - data structure with parameters: LinkID, LinkTarget, LinkDescription, LinkOutdated, UniqueClicks, TotalClicks, IssueID.
    /// </summary>
    internal class LinkListInfo : AbstractInfo<LinkListInfo>
    {
        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "newsletter.linklist";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(OBJECT_TYPE, LinkInfo.TYPEINFO);


        /// <summary>
        /// Column names.
        /// </summary>
        public override System.Collections.Generic.List<string> ColumnNames
        {
            get
            {
                // These names define the columns a row loaded through the DataRow constructor is
                // expected to carry, so they must match the columns returned by the
                // selectstatistics query below.
                return CombineColumnNames("LinkID",
                                        "LinkTarget",
                                        "LinkDescription",
                                        "LinkOutdated",
                                        "UniqueClicks",
                                        "TotalClicks",
                                        "IssueID");
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        public LinkListInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor. Loading constructor.
        /// </summary>
        /// <param name="dr">Values of the properties that are loaded into the newly initialized object.</param>
        public LinkListInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }


        /// <summary>
        /// Gets the link statistics query.
        /// </summary>
        protected override IDataQuery GetDataQueryInternal()
        {
            // Rows come from the named "selectstatistics" query on newsletter.link rather than
            // from a table, so this type only reads and is not written back.
            return new DataQuery("newsletter.link", "selectstatistics");
        }
    }
}
