using CMS.DataEngine;

namespace CMS.Membership
{
    /// <summary>
    /// Provides the external logins of users.
    /// </summary>
    public class ExternalLoginInfoProvider : AbstractInfoProvider<ExternalLoginInfo, ExternalLoginInfoProvider>, IExternalLoginInfoProvider
    {
        /// <summary>
        /// Returns the query selecting the external logins.
        /// </summary>
        public ObjectQuery<ExternalLoginInfo> Get()
        {
            return GetObjectQuery();
        }


        /// <summary>
        /// Saves the external login.
        /// </summary>
        /// <param name="info">External login</param>
        public void Set(ExternalLoginInfo info)
        {
            SetInfo(info);
        }


        /// <summary>
        /// Deletes the external login.
        /// </summary>
        /// <param name="info">External login</param>
        public void Delete(ExternalLoginInfo info)
        {
            DeleteInfo(info);
        }
    }
}
