using CMS.DataEngine;

namespace CMS.Membership
{
    /// <summary>
    /// Provides the external logins of users.
    /// </summary>
    public interface IExternalLoginInfoProvider
    {
        /// <summary>
        /// Returns the query selecting the external logins.
        /// </summary>
        ObjectQuery<ExternalLoginInfo> Get();


        /// <summary>
        /// Saves the external login.
        /// </summary>
        /// <param name="info">External login</param>
        void Set(ExternalLoginInfo info);


        /// <summary>
        /// Deletes the external login.
        /// </summary>
        /// <param name="info">External login</param>
        void Delete(ExternalLoginInfo info);
    }
}
