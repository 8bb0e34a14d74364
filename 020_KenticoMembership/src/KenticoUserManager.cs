using Microsoft.AspNet.Identity;


namespace Kentico.Membership
{
    /// <summary>
    /// <see cref="User"/> version of <see cref="KenticoUserManager{TUser}"/>.
    /// </summary>
    public class KenticoUserManager : KenticoUserManager<User>
    {
        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="KenticoUserManager"/> class.
        /// </summary>
        /// <param name="store">The store.</param>
        public KenticoUserManager(IUserStore<User, int> store) : base(store)
        {
        }

        #endregion
    }


    /// <summary>
    /// <see cref="User"/> version of <see cref="KenticoUserManager{TUser}"/>.
    /// </summary>
    [System.Obsolete("Use Kentico.Membership.KenticoUserManager instead.")]
    public class UserManager : KenticoUserManager
    {
        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="UserManager"/> class.
        /// </summary>
        /// <param name="store">The store.</param>
        public UserManager(IUserStore<User, int> store) : base(store)
        {
        }

        #endregion
    }
}
