using System;
using System.Data;
using System.Linq;

using CMS.Core;
using CMS.DataEngine;
using CMS.Helpers;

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
        /// Provider of the users.
        /// </summary>
        public static IUserInfoProvider Provider
        {
            get
            {
                return Service.Resolve<IUserInfoProvider>();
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


        /// <summary>
        /// First name.
        /// </summary>
        public virtual string FirstName
        {
            get
            {
                return GetStringValue("FirstName", "");
            }
            set
            {
                SetValue("FirstName", value);
            }
        }


        /// <summary>
        /// Last name.
        /// </summary>
        public virtual string LastName
        {
            get
            {
                return GetStringValue("LastName", "");
            }
            set
            {
                SetValue("LastName", value);
            }
        }


        /// <summary>
        /// Full name.
        /// </summary>
        public virtual string FullName
        {
            get
            {
                return GetStringValue("FullName", "");
            }
            set
            {
                SetValue("FullName", value);
            }
        }


        /// <summary>
        /// Nick name shown on the live site.
        /// </summary>
        public virtual string UserNickName
        {
            get
            {
                return GetStringValue("UserNickName", "");
            }
            set
            {
                SetValue("UserNickName", value);
            }
        }


        /// <summary>
        /// True if the user can sign in.
        /// </summary>
        public virtual bool Enabled
        {
            get
            {
                return GetBooleanValue("UserEnabled", true);
            }
            set
            {
                SetValue("UserEnabled", value);
            }
        }


        /// <summary>
        /// True if the user signs in through an external authentication.
        /// </summary>
        public virtual bool IsExternal
        {
            get
            {
                return GetBooleanValue("UserIsExternal", false);
            }
            set
            {
                SetValue("UserIsExternal", value);
            }
        }


        /// <summary>
        /// True if the user is a domain (Active Directory) user.
        /// </summary>
        public virtual bool UserIsDomain
        {
            get
            {
                return GetBooleanValue("UserIsDomain", false);
            }
            set
            {
                SetValue("UserIsDomain", value);
            }
        }


        /// <summary>
        /// User GUID.
        /// </summary>
        public virtual Guid UserGUID
        {
            get
            {
                return ValidationHelper.GetGuid(GetValue("UserGUID"), Guid.Empty);
            }
            set
            {
                SetValue("UserGUID", value);
            }
        }


        /// <summary>
        /// Security stamp, changed when the credentials of the user change.
        /// </summary>
        public virtual string UserSecurityStamp
        {
            get
            {
                return GetStringValue("UserSecurityStamp", null);
            }
            set
            {
                SetValue("UserSecurityStamp", value);
            }
        }


        /// <summary>
        /// Salt of the password hash; the user GUID unless another salt is stored.
        /// </summary>
        public virtual string UserSalt
        {
            get
            {
                return GetStringValue("UserSalt", null) ?? UserGUID.ToString();
            }
            set
            {
                SetValue("UserSalt", value);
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


        #region "Methods"

        /// <summary>
        /// Returns the name shown for the user: the full name if it is set, else the user name; in the administration with the user name in brackets.
        /// </summary>
        /// <param name="isLiveSite">True for the live site</param>
        public string GetFormattedUserName(bool isLiveSite)
        {
            if (string.IsNullOrEmpty(FullName))
            {
                return UserName;
            }

            return isLiveSite ? FullName : FullName + " (" + UserName + ")";
        }


        /// <summary>
        /// True if the privilege level of the user (column UserPrivilegeLevel) is at least the level.
        /// </summary>
        /// <param name="privilegeLevel">Privilege level</param>
        public bool CheckPrivilegeLevel(UserPrivilegeLevelEnum privilegeLevel)
        {
            return GetIntegerValue("UserPrivilegeLevel", 0) >= (int)privilegeLevel;
        }


        /// <summary>
        /// True if the user is the public (anonymous) user.
        /// </summary>
        public bool IsPublic()
        {
            return string.Equals(UserName, "public", StringComparison.OrdinalIgnoreCase);
        }

        #endregion


        /// <summary>
        /// True if the user may use the permission of the resource on the site: a global administrator may; another user through a role of the site or a global role.
        /// </summary>
        /// <param name="resourceName">Resource (module) name</param>
        /// <param name="permissionName">Permission name</param>
        /// <param name="siteName">Site name</param>
        public bool IsAuthorizedPerResource(string resourceName, string permissionName, string siteName)
        {
            return CheckPrivilegeLevel(UserPrivilegeLevelEnum.GlobalAdmin) || HasRoleRow(
                "SELECT 1 FROM CMS_RolePermission JOIN CMS_Permission ON CMS_Permission.PermissionID = CMS_RolePermission.PermissionID " +
                "JOIN CMS_Resource ON CMS_Resource.ResourceID = CMS_Permission.ResourceID WHERE ResourceName = @ResourceName AND PermissionName = @Name",
                resourceName, permissionName, siteName);
        }


        /// <summary>
        /// True if the user may see each of the UI elements of the resource on the site: a global administrator may; another user through a role of the site or a global role.
        /// </summary>
        /// <param name="resourceName">Resource (module) name</param>
        /// <param name="elementNames">UI element names</param>
        /// <param name="siteName">Site name</param>
        public bool IsAuthorizedPerUIElement(string resourceName, string[] elementNames, string siteName)
        {
            return CheckPrivilegeLevel(UserPrivilegeLevelEnum.GlobalAdmin) || elementNames.All(elementName => HasRoleRow(
                "SELECT 1 FROM CMS_RoleUIElement JOIN CMS_UIElement ON CMS_UIElement.ElementID = CMS_RoleUIElement.ElementID " +
                "JOIN CMS_Resource ON CMS_Resource.ResourceID = CMS_UIElement.ElementResourceID WHERE ResourceName = @ResourceName AND ElementName = @Name",
                resourceName, elementName, siteName));
        }


        private bool HasRoleRow(string grantQuery, string resourceName, string name, string siteName)
        {
            var parameters = new QueryDataParameters { { "@UserID", UserID }, { "@ResourceName", resourceName }, { "@Name", name }, { "@SiteName", siteName } };
            var ds = ConnectionHelper.ExecuteQuery(grantQuery + " AND RoleID IN (SELECT CMS_UserRole.RoleID FROM CMS_UserRole JOIN CMS_Role ON CMS_Role.RoleID = CMS_UserRole.RoleID " +
                "LEFT JOIN CMS_Site ON CMS_Site.SiteID = CMS_Role.SiteID WHERE UserID = @UserID AND (CMS_Role.SiteID IS NULL OR SiteName = @SiteName))", parameters);

            return !DataHelper.DataSourceIsEmpty(ds);
        }
    }
}
