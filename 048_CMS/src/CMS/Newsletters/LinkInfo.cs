using CMS.DataEngine;

namespace CMS.Newsletters
{
    /// <summary>
    /// Link of an issue, whose clicks are tracked (table Newsletter_Link).
    /// </summary>
    public class LinkInfo : AbstractInfo<LinkInfo>
    {
        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "newsletter.link";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(null, OBJECT_TYPE, "Newsletter.Link", "LinkID", null, null, null, null, null, null, null, null);


        /// <summary>
        /// Constructor.
        /// </summary>
        public LinkInfo()
            : base(TYPEINFO)
        {
        }
    }
}
