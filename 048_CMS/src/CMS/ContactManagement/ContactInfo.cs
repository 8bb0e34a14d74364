using System;
using System.Collections.Generic;
using System.Linq;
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


        /// <summary>
        /// First name of the contact.
        /// </summary>
        public virtual string ContactFirstName
        {
            get
            {
                return GetStringValue("ContactFirstName", "");
            }
            set
            {
                SetValue("ContactFirstName", value);
            }
        }


        /// <summary>
        /// Last name of the contact.
        /// </summary>
        public virtual string ContactLastName
        {
            get
            {
                return GetStringValue("ContactLastName", "");
            }
            set
            {
                SetValue("ContactLastName", value);
            }
        }


        /// <summary>
        /// Company name of the contact.
        /// </summary>
        public virtual string ContactCompanyName
        {
            get
            {
                return GetStringValue("ContactCompanyName", "");
            }
            set
            {
                SetValue("ContactCompanyName", value);
            }
        }


        /// <summary>
        /// Accounts of the contact (table OM_AccountContact), in the order of their IDs.
        /// </summary>
        public virtual List<AccountInfo> Accounts
        {
            get
            {
                var accountIds = ConnectionHelper.ExecuteQuery("SELECT AccountID FROM OM_AccountContact WHERE ContactID = @ContactID ORDER BY AccountID", new QueryDataParameters { { "@ContactID", ContactID } });

                return accountIds.Tables[0].Rows.Cast<DataRow>().Select(row => AccountInfoProvider.ProviderObject.GetInfoById(Convert.ToInt32(row[0]))).Where(account => account != null).ToList();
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
