using System.Data;

using CMS.DataEngine;

namespace CMS.Membership
{
    /// <summary>
    /// User.
    /// </summary>
    public class UserInfo : AbstractInfo<UserInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "cms.user";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(null, OBJECT_TYPE, "CMS.User", "UserID", null, null, "UserName", "UserName", null, null, null, null);

        #endregion


        private UserSettingsInfo mUserSettings;


        #region "Properties"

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
        /// User name.
        /// </summary>
        public virtual string UserName
        {
            get
            {
                return GetStringValue("UserName", "");
            }
            set
            {
                SetValue("UserName", value);
            }
        }


        /// <summary>
        /// Email of the user.
        /// </summary>
        public virtual string Email
        {
            get
            {
                return GetStringValue("Email", "");
            }
            set
            {
                SetValue("Email", value);
            }
        }


        /// <summary>
        /// Culture code of the user interface the user prefers; empty for the default culture.
        /// </summary>
        public virtual string PreferredUICultureCode
        {
            get
            {
                return GetStringValue("PreferredUICultureCode", "");
            }
            set
            {
                SetValue("PreferredUICultureCode", value);
            }
        }



        /// <summary>
        /// Settings of the user, loaded with the user's ID (new settings when there are none).
        /// </summary>
        public virtual UserSettingsInfo UserSettings
        {
            get
            {
                return mUserSettings ?? (mUserSettings = ((UserID > 0) ? new ObjectQuery<UserSettingsInfo>(UserSettingsInfo.TYPEINFO).WhereEquals("UserSettingsUserID", UserID).TopN(1).FirstObject : null) ?? new UserSettingsInfo());
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public UserInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public UserInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
