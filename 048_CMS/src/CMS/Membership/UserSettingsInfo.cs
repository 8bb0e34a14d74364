using System.Data;

using CMS.DataEngine;

namespace CMS.Membership
{
    /// <summary>
    /// Settings of one user (table CMS_UserSettings).
    /// </summary>
    public class UserSettingsInfo : AbstractInfo<UserSettingsInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "cms.usersettings";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(null, OBJECT_TYPE, "CMS.UserSettings", "UserSettingsID", null, null, null, null, null, null, "UserSettingsUserID", UserInfo.OBJECT_TYPE);

        #endregion


        #region "Properties"

        /// <summary>
        /// ID of the user.
        /// </summary>
        public virtual int UserSettingsUserID
        {
            get
            {
                return GetIntegerValue("UserSettingsUserID", 0);
            }
            set
            {
                SetValue("UserSettingsUserID", value);
            }
        }


        /// <summary>
        /// True if the registration of the user waits for the approval of an administrator.
        /// </summary>
        public virtual bool UserWaitingForApproval
        {
            get
            {
                return GetBooleanValue("UserWaitingForApproval", false);
            }
            set
            {
                SetValue("UserWaitingForApproval", value);
            }
        }


        /// <summary>
        /// True if the activities of the user are logged.
        /// </summary>
        public virtual bool UserLogActivities
        {
            get
            {
                return GetBooleanValue("UserLogActivities", false);
            }
            set
            {
                SetValue("UserLogActivities", value);
            }
        }


        /// <summary>
        /// User name of the user's account at the company data service.
        /// </summary>
        public virtual string UserDataComUser
        {
            get
            {
                return GetStringValue("UserDataComUser", null);
            }
            set
            {
                SetValue("UserDataComUser", value);
            }
        }


        /// <summary>
        /// Password of the user's account at the company data service.
        /// </summary>
        public virtual string UserDataComPassword
        {
            get
            {
                return GetStringValue("UserDataComPassword", null);
            }
            set
            {
                SetValue("UserDataComPassword", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public UserSettingsInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public UserSettingsInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
