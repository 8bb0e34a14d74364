using System.Data;

using CMS.DataEngine;

namespace CMS.Membership
{
    /// <summary>
    /// Membership of a user in a role.
    /// </summary>
    public class UserRoleInfo : AbstractInfo<UserRoleInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "cms.userrole";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(UserRoleInfoProvider), OBJECT_TYPE, "CMS.UserRole", "UserRoleID", null, null, null, null, null, null, "UserID", UserInfo.OBJECT_TYPE);

        #endregion


        #region "Properties"

        /// <summary>
        /// Provider of the memberships.
        /// </summary>
        public static IUserRoleInfoProvider Provider
        {
            get
            {
                return UserRoleInfoProvider.ProviderObject;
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
        /// Role ID.
        /// </summary>
        public virtual int RoleID
        {
            get
            {
                return GetIntegerValue("RoleID", 0);
            }
            set
            {
                SetValue("RoleID", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public UserRoleInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public UserRoleInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
