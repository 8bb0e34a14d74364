using System.Data;

using CMS.DataEngine;

namespace CMS.Membership
{
    /// <summary>
    /// Role.
    /// </summary>
    public class RoleInfo : AbstractInfo<RoleInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "cms.role";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(null, OBJECT_TYPE, "CMS.Role", "RoleID", null, null, "RoleName", "RoleDisplayName", null, "SiteID", null, null);

        #endregion


        #region "Properties"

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


        /// <summary>
        /// Role code name.
        /// </summary>
        public virtual string RoleName
        {
            get
            {
                return GetStringValue("RoleName", "");
            }
            set
            {
                SetValue("RoleName", value);
            }
        }


        /// <summary>
        /// Role display name.
        /// </summary>
        public virtual string RoleDisplayName
        {
            get
            {
                return GetStringValue("RoleDisplayName", "");
            }
            set
            {
                SetValue("RoleDisplayName", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public RoleInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public RoleInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
