using CMS.DataEngine;

namespace CMS.Newsletters
{
    /// <summary>
    /// Opening of an issue's e-mail by a subscriber (table Newsletter_OpenedEmail).
    /// </summary>
    public class OpenedEmailInfo : AbstractInfo<OpenedEmailInfo>
    {
        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "newsletter.openedemail";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(null, OBJECT_TYPE, "Newsletter.OpenedEmail", "OpenedEmailID", null, null, null, null, null, null, null, null);


        /// <summary>
        /// Constructor.
        /// </summary>
        public OpenedEmailInfo()
            : base(TYPEINFO)
        {
        }
    }
}
