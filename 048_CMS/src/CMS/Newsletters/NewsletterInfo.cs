using System.Data;

using CMS.DataEngine;

namespace CMS.Newsletters
{
    /// <summary>
    /// Newsletter (table Newsletter_Newsletter).
    /// </summary>
    public class NewsletterInfo : AbstractInfo<NewsletterInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "newsletter.newsletter";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(NewsletterInfoProvider), OBJECT_TYPE, "Newsletter.Newsletter", "NewsletterID", null, null, null, "NewsletterDisplayName", null, null, null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Newsletter ID.
        /// </summary>
        public virtual int NewsletterID
        {
            get
            {
                return GetIntegerValue("NewsletterID", 0);
            }
            set
            {
                SetValue("NewsletterID", value);
            }
        }


        /// <summary>
        /// Display name.
        /// </summary>
        public virtual string NewsletterDisplayName
        {
            get
            {
                return GetStringValue("NewsletterDisplayName", "");
            }
            set
            {
                SetValue("NewsletterDisplayName", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public NewsletterInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public NewsletterInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
