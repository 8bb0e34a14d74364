using System.Data;

using CMS.DataEngine;

namespace CMS.Membership
{
    /// <summary>
    /// Login of a user through an external authentication provider.
    /// </summary>
    public class ExternalLoginInfo : AbstractInfo<ExternalLoginInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "cms.externallogin";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(ExternalLoginInfoProvider), OBJECT_TYPE, "CMS.ExternalLogin", "ExternalLoginID", null, null, null, null, null, null, "UserID", UserInfo.OBJECT_TYPE);

        #endregion


        #region "Properties"

        /// <summary>
        /// Provider of the external logins.
        /// </summary>
        public static IExternalLoginInfoProvider Provider
        {
            get
            {
                return ExternalLoginInfoProvider.ProviderObject;
            }
        }


        /// <summary>
        /// User ID.
        /// </summary>
        public virtual int UserID
        {
            get
            {
                return GetIntegerValue("UserID", 0);
            }
            set
            {
                SetValue("UserID", value);
            }
        }


        /// <summary>
        /// Name of the external authentication provider.
        /// </summary>
        public virtual string LoginProvider
        {
            get
            {
                return GetStringValue("LoginProvider", "");
            }
            set
            {
                SetValue("LoginProvider", value);
            }
        }


        /// <summary>
        /// Key of the user at the external authentication provider.
        /// </summary>
        public virtual string IdentityKey
        {
            get
            {
                return GetStringValue("IdentityKey", "");
            }
            set
            {
                SetValue("IdentityKey", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public ExternalLoginInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public ExternalLoginInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
