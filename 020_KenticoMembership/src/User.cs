using CMS.Membership;

using Microsoft.AspNet.Identity;


namespace Kentico.Membership
{
    /// <summary>
    /// <see cref="UserInfo" /> version of <see cref="IUser{TKey}" />, because Identity has to know its type.
    /// </summary>
    public class User : ApplicationUser, IUser<int>
    {
        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of <see cref="User"/>.
        /// </summary>
        /// <param name="userInfo">Object created from database to be packed into this instance.</param>
        public User(UserInfo userInfo) : base(userInfo)
        {
        }


        /// <summary>
        /// Initializes a new instance of <see cref="User"/>.
        /// </summary>
        public User() : base()
        {
        }

        #endregion
    }
}
