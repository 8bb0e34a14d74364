using CMS.Membership;

using Microsoft.AspNet.Identity;


namespace Kentico.Membership
{
    /// <summary>
    /// <see cref="RoleInfo" /> version of <see cref="IRole{TKey}" />, because Identity has to know its type.
    /// </summary>
    public class Role : ApplicationRole, IRole<int>
    {
        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="Role"/> class.
        /// </summary>
        /// <param name="roleInfo">The role information.</param>
        public Role(RoleInfo roleInfo) : base(roleInfo)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="Role"/> class.
        /// </summary>
        public Role()
        {
        }

        #endregion
    }
}
