using System;
using System.Data;

using CMS.DataEngine;

namespace CMS.ContactManagement
{
    /// <summary>
    /// Contact: a visitor tracked by the on-line marketing.
    /// </summary>
    public class ContactInfo : AbstractInfo<ContactInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "om.contact";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(ContactInfoProvider), OBJECT_TYPE, "OM.Contact", "ContactID", null, "ContactGUID", null, "ContactLastName", null, null, null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Contact ID.
        /// </summary>
        public virtual int ContactID
        {
            get
            {
                return GetIntegerValue("ContactID", 0);
            }
            set
            {
                SetValue("ContactID", value);
            }
        }


        /// <summary>
        /// Contact GUID, kept in the visitor's cookie.
        /// </summary>
        public virtual Guid ContactGUID
        {
            get
            {
                var value = GetValue("ContactGUID");
                return (value == null) ? Guid.Empty : (value is Guid ? (Guid)value : Guid.Parse(value.ToString()));
            }
            set
            {
                SetValue("ContactGUID", value);
            }
        }


        /// <summary>
        /// Email of the contact.
        /// </summary>
        public virtual string ContactEmail
        {
            get
            {
                return GetStringValue("ContactEmail", "");
            }
            set
            {
                SetValue("ContactEmail", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public ContactInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public ContactInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
