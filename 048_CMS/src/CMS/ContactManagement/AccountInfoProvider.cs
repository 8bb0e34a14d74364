using CMS.DataEngine;

namespace CMS.ContactManagement
{
    /// <summary>
    /// Provides the accounts.
    /// </summary>
    public class AccountInfoProvider : AbstractInfoProvider<AccountInfo, AccountInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AccountInfoProvider()
            : base(AccountInfo.TYPEINFO)
        {
        }
    }
}
