using System;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.AspNet.Identity;


namespace Kentico.Membership
{
    /// <summary>
    /// <see cref="Role"/> version of <see cref="ApplicationRoleStore{TRole}"/>.
    /// </summary>
    public class KenticoRoleStore : ApplicationRoleStore<Role>, IRoleStore<Role, int>, IDisposable
    {
        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="KenticoRoleStore"/> class.
        /// </summary>
        public KenticoRoleStore()
        {
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Finds a Role by their id.
        /// </summary>
        /// <param name="roleId">The role's id.</param>
        /// <returns></returns>
        public Task<Role> FindByIdAsync(int roleId)
        {
            // The older Identity role interface has no cancellation parameter. Each member here
            // forwards to the base overload with CancellationToken.None, so the call cannot be
            // cancelled once started.
            return FindByIdAsync(roleId, CancellationToken.None);
        }


        /// <summary>
        /// Finds a Role by their name.
        /// </summary>
        /// <param name="roleName">The role's name.</param>
        /// <returns></returns>
        public Task<Role> FindByNameAsync(string roleName)
        {
            // How the name is matched, including case, is decided by the base overload.
            return FindByNameAsync(roleName, CancellationToken.None);
        }


        /// <summary>
        /// Creates the specified <paramref name="role" /> in the store.
        /// </summary>
        /// <param name="role">The Role to create.</param>
        /// <returns>Result of creating a new Role.</returns>
        public Task CreateAsync(Role role)
        {
            // Create, delete and update only forward to the base store. All rules for these writes
            // live there.
            return CreateAsync(role, CancellationToken.None);
        }


        /// <summary>
        /// Deletes the specified <paramref name="role" /> from the store.
        /// </summary>
        /// <param name="role">The Role to delete.</param>
        /// <returns>Result of deleting the Role.</returns>
        public Task DeleteAsync(Role role)
        {
            return DeleteAsync(role, CancellationToken.None);
        }


        /// <summary>
        /// Update a role in the store.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <returns></returns>
        public Task UpdateAsync(Role role)
        {
            return UpdateAsync(role, CancellationToken.None);
        }

        #endregion
    }


    /// <summary>
    /// <see cref="Role"/> version of <see cref="KenticoRoleStore"/>.
    /// </summary>
    [System.Obsolete("Use KenticoRoleStore instead.")]
    public class RoleStore : KenticoRoleStore
    {
        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="RoleStore"/> class.
        /// </summary>
        public RoleStore()
        {
        }

        #endregion
    }
}
