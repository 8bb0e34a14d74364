using System;

using CMS.Membership;

using Microsoft.AspNetCore.Identity;


namespace Kentico.Membership
{
	/// <summary>
	/// Extends <see cref="IdentityRole{TKey}"/>. Provides general model of application role.
	/// </summary>
	public class ApplicationRole : IdentityRole<int>
	{
		/// <summary>
		/// Gets or sets role display name.
		/// </summary>
		public string DisplayName { get; set; }


		#region "Constructors"

		/// <summary>
		/// Initializes and populates a new instance of <see cref="ApplicationRole"/> from object <paramref name="roleInfo"/>.
		/// </summary>
		/// <param name="roleInfo">Object created from database from which to pack information to be used by Identity infrastructure is taken.</param>
		public ApplicationRole(RoleInfo roleInfo)
		{
            if (roleInfo == null)
            {
                throw new ArgumentNullException(nameof(roleInfo));
            }

            // Mapping sets Id, Name and DisplayName and clears NormalizedName. Other IdentityRole
            // fields, such as ConcurrencyStamp, keep what the base constructor gave them.
            MapFromRoleInfo(roleInfo);
        }


		/// <summary>
		/// Initializes a new instance of <see cref="ApplicationRole"/>.
		/// </summary>
		public ApplicationRole()
		{
		}

		#endregion


		#region "Public methods"

		/// <summary>
		/// Maps values from role info to model.
		/// </summary>
		/// <param name="source">Source <see cref="RoleInfo"/> object.</param>
		public virtual void MapFromRoleInfo(RoleInfo source)
		{
			if (source == null)
			{
                throw new ArgumentNullException(nameof(source));
            }

            // Map shared values
            Id = source.RoleID;
            Name = source.RoleName;
            DisplayName = source.RoleDisplayName;

            // Existing normalized name is not reused since values sometimes does not match role name sent by user.
            NormalizedName = null;
        }


		/// <summary>
		/// Maps values from model to <see cref="RoleInfo"/> object.
		/// </summary>
		/// <param name="target"><see cref="RoleInfo"/> object to be mapped with values from model.</param>
		public virtual void MapToRoleInfo(RoleInfo target)
		{
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            // An empty or null DisplayName falls back to Name. For example, Name "Editors" with
            // DisplayName "" saves "Editors" as both name and display name.
            target.RoleDisplayName = string.IsNullOrEmpty(DisplayName) ? Name : DisplayName;
            // Id and NormalizedName are not written back, so the target's own RoleID decides which
            // record is saved.
            target.RoleName = Name;
        }

        #endregion
    }
}
