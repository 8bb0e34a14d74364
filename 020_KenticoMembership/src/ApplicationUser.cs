using System;

using CMS.Helpers;
using CMS.Membership;
using CMS.SiteProvider;

using Microsoft.AspNetCore.Identity;


namespace Kentico.Membership
{
	/// <summary>
	/// Extends <see cref="IdentityUser{TKey}"/>. Provides general model of application user.
	/// </summary>
	public class ApplicationUser : IdentityUser<int>
    {
        /// <summary>
        /// Gets or sets first name of a user.
        /// </summary>
        public string FirstName
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets last name of a user.
        /// </summary>
        public string LastName
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets full name of a user.
        /// </summary>
        public string FullName
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets value that indicates whether user is enabled - able to sign in.
        /// </summary>
        public bool Enabled
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets value that indicates whether user is waiting for approval.
        /// </summary>
        public bool WaitingForApproval
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets GUID of a user.
        /// </summary>
        public Guid GUID
        {
            get;
            set;
        }


        /// <summary>
        /// Gets names of roles the user is assigned to on the current site.
        /// </summary>
        public string[] Roles
        {
            get
            {
                // This is computed on every read from UserName and the current site's name, and
                // nothing is cached. The same user can show different roles on different sites.
                return UserInfoProvider.GetRolesForUser(UserName, SiteContext.CurrentSiteName);
            }
        }


        /// <summary>
        /// Gets or sets value which indicates whether user was authenticated against external membership provider.
        /// </summary>
        public bool IsExternal { get; set; }


        #region "Constructors"

        /// <summary>
        /// Initializes and populates a new instance of <see cref="ApplicationUser"/> from object <paramref name="userInfo"/>.
        /// </summary>
        /// <param name="userInfo">Object created from database from which to pack information to be used by Identity infrastructure is taken.</param>
        public ApplicationUser(UserInfo userInfo) : this()
        {
            if (userInfo == null)
            {
                throw new ArgumentNullException(nameof(userInfo));
            }

            // this() runs first and then the mapping. A null userInfo throws before any property
            // is set.
            MapFromUserInfo(userInfo);
        }


        /// <summary>
        /// Initializes a new instance of <see cref="ApplicationUser"/>.
        /// </summary>
        public ApplicationUser()
		{
		}

        #endregion


        #region "Public methods"

        /// <summary>
        /// Maps values from <see cref="UserInfo"/> object to model.
        /// </summary>
        /// <param name="source"><see cref="UserInfo"/> object to get values from.</param>
        public virtual void MapFromUserInfo(UserInfo source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // Map shared values
            Id = source.UserID;
            UserName = source.UserName;
            FirstName = source.FirstName;
            LastName = source.LastName;
            FullName = source.FullName;
            Email = source.Email;
            Enabled = source.Enabled;
            // UserSettings is dereferenced, so a source without settings throws here. The same
            // holds for the target in MapToUserInfo.
            WaitingForApproval = source.UserSettings.UserWaitingForApproval;
            GUID = source.UserGUID;
            IsExternal = source.IsExternal;
            // The hash is read from the raw UserPassword column. A missing value becomes
            // string.Empty, so PasswordHash is never null after mapping.
            PasswordHash = ValidationHelper.GetString(source.GetValue("UserPassword"), string.Empty);
            SecurityStamp = source.UserSecurityStamp;

            // Existing normalized values are not reused since values sometimes does not match the expected case.
            // (e.g. are not upper cased)
            NormalizedUserName = null;
            NormalizedEmail = null;
        }


        /// <summary>
        ///  Maps values from model to <see cref="UserInfo"/> object.
        /// </summary>
        /// <param name="target"><see cref="UserInfo"/> object to be mapped with values from model.</param>
        public virtual void MapToUserInfo(UserInfo target)
        {
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            // Id and PasswordHash are not written back. The target's own UserID decides the
            // record, and the stored password changes only by another path.
            target.UserName = UserName;
            target.FullName = FullName;
            target.FirstName = FirstName;
            target.LastName = LastName;
            target.Email = Email;
            target.Enabled = Enabled;
            target.UserSettings.UserWaitingForApproval = WaitingForApproval;
            target.UserGUID = GUID;
            target.IsExternal = IsExternal;
            target.UserSecurityStamp = SecurityStamp;

            // The nickname is derived from the target, so this line must come after the name
            // fields above are written. Moved earlier, it would be built from the old names.
            target.UserNickName = target.GetFormattedUserName(true);
        }

        #endregion
    }
}
