using System.Data;

using CMS.DataEngine;

namespace CMS.ContactManagement
{
    /// <summary>
    /// Account: a company with its contacts (table OM_Account).
    /// </summary>
    public class AccountInfo : AbstractInfo<AccountInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "om.account";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(AccountInfoProvider), OBJECT_TYPE, "OM.Account", "AccountID", null, null, null, "AccountName", null, null, null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Account ID.
        /// </summary>
        public virtual int AccountID
        {
            get
            {
                return GetIntegerValue("AccountID", 0);
            }
            set
            {
                SetValue("AccountID", value);
            }
        }


        /// <summary>
        /// Account (company) name.
        /// </summary>
        public virtual string AccountName
        {
            get
            {
                return GetStringValue("AccountName", "");
            }
            set
            {
                SetValue("AccountName", value);
            }
        }


        /// <summary>
        /// ID of the primary contact.
        /// </summary>
        public virtual int AccountPrimaryContactID
        {
            get
            {
                return GetIntegerValue("AccountPrimaryContactID", 0);
            }
            set
            {
                SetValue("AccountPrimaryContactID", value);
            }
        }


        /// <summary>
        /// ID of the secondary contact.
        /// </summary>
        public virtual int AccountSecondaryContactID
        {
            get
            {
                return GetIntegerValue("AccountSecondaryContactID", 0);
            }
            set
            {
                SetValue("AccountSecondaryContactID", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public AccountInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public AccountInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
