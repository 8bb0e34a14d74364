using System.Data;

using CMS.DataEngine;

namespace CMS.Newsletters
{
    /// <summary>
    /// Issue of a newsletter (table Newsletter_NewsletterIssue).
    /// </summary>
    public class IssueInfo : AbstractInfo<IssueInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "newsletter.issue";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(IssueInfoProvider), OBJECT_TYPE, "Newsletter.NewsletterIssue", "IssueID", null, null, null, "IssueSubject", null, null, null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Issue ID.
        /// </summary>
        public virtual int IssueID
        {
            get
            {
                return GetIntegerValue("IssueID", 0);
            }
            set
            {
                SetValue("IssueID", value);
            }
        }


        /// <summary>
        /// ID of the newsletter.
        /// </summary>
        public virtual int IssueNewsletterID
        {
            get
            {
                return GetIntegerValue("IssueNewsletterID", 0);
            }
            set
            {
                SetValue("IssueNewsletterID", value);
            }
        }


        /// <summary>
        /// Subject.
        /// </summary>
        public virtual string IssueSubject
        {
            get
            {
                return GetStringValue("IssueSubject", "");
            }
            set
            {
                SetValue("IssueSubject", value);
            }
        }


        /// <summary>
        /// Text of the e-mail, with the subscriber macros {%FirstName%}, {%LastName%} and {%Email%}.
        /// </summary>
        public virtual string IssueText
        {
            get
            {
                return GetStringValue("IssueText", "");
            }
            set
            {
                SetValue("IssueText", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public IssueInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public IssueInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
