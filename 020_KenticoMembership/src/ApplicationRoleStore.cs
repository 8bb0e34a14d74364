using System;
using System.Threading;
using System.Threading.Tasks;

using CMS.DataEngine;
using CMS.Membership;

using Microsoft.AspNetCore.Identity;

namespace Kentico.Membership
{
    /// <summary>
    /// Stores the roles as CMS roles.
    /// </summary>
    /// <typeparam name="TRole">Role type</typeparam>
    public class ApplicationRoleStore<TRole> : IDisposable
        where TRole : ApplicationRole, new()
    {
        /// <summary>
        /// Returns the role with the ID, null if there is none.
        /// </summary>
        public Task<TRole> FindByIdAsync(int roleId, CancellationToken cancellationToken)
        {
            return Task.FromResult(Map(new ObjectQuery<RoleInfo>(RoleInfo.TYPEINFO).WhereEquals("RoleID", roleId).FirstObject));
        }


        /// <summary>
        /// Returns the first role with the name, null if there is none.
        /// </summary>
        public Task<TRole> FindByNameAsync(string roleName, CancellationToken cancellationToken)
        {
            return Task.FromResult(Map(new ObjectQuery<RoleInfo>(RoleInfo.TYPEINFO).WhereEquals("RoleName", roleName).OrderBy("RoleID").TopN(1).FirstObject));
        }


        /// <summary>
        /// Saves the new role as a CMS role and sets its ID.
        /// </summary>
        public Task<IdentityResult> CreateAsync(TRole role, CancellationToken cancellationToken)
        {
            var roleInfo = new RoleInfo();
            role.MapToRoleInfo(roleInfo);
            roleInfo.Insert();
            role.Id = roleInfo.RoleID;

            return Task.FromResult(IdentityResult.Success);
        }


        /// <summary>
        /// Deletes the CMS role of the role.
        /// </summary>
        public Task<IdentityResult> DeleteAsync(TRole role, CancellationToken cancellationToken)
        {
            new ObjectQuery<RoleInfo>(RoleInfo.TYPEINFO).WhereEquals("RoleID", role.Id).FirstObject?.Delete();

            return Task.FromResult(IdentityResult.Success);
        }


        /// <summary>
        /// Saves the role into its CMS role.
        /// </summary>
        public Task<IdentityResult> UpdateAsync(TRole role, CancellationToken cancellationToken)
        {
            var roleInfo = new ObjectQuery<RoleInfo>(RoleInfo.TYPEINFO).WhereEquals("RoleID", role.Id).FirstObject;
            if (roleInfo == null)
            {
                return Task.FromResult(IdentityResult.Failed(new IdentityError { Description = "The role does not exist." }));
            }
            role.MapToRoleInfo(roleInfo);
            roleInfo.Update();

            return Task.FromResult(IdentityResult.Success);
        }


        private static TRole Map(RoleInfo roleInfo)
        {
            if (roleInfo == null)
            {
                return null;
            }

            var role = new TRole();
            role.MapFromRoleInfo(roleInfo);

            return role;
        }


        /// <summary>
        /// Releases the store; it holds no resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
