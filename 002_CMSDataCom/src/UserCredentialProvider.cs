using System;
using System.Net;

using CMS.Membership;

namespace CMS.DataCom
{
    /// <summary>
    /// Provides user credentials from the specified user.
    /// </summary>
    public class UserCredentialProvider : ICredentialProvider
    {
        #region "Variables"

        private readonly UserInfo mUserInfo;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="UserCredentialProvider"/> class.
        /// </summary>
        /// <param name="user">Specifies the user</param>
        public UserCredentialProvider(UserInfo user)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

            mUserInfo = user;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns credential for the specified user.
        /// </summary>
        public NetworkCredential GetCredential()
        {
            var settings = mUserInfo.UserSettings;
            if (!String.IsNullOrEmpty(settings.UserDataComUser) &&
                !string.IsNullOrEmpty(settings.UserDataComPassword))
            {
                return new NetworkCredential(mUserInfo.UserSettings.UserDataComUser, mUserInfo.UserSettings.UserDataComPassword);
            }

            return null;
        }


        /// <summary>
        /// Updates credential for the specified user.
        /// </summary>
        /// <param name="credential">Data.com credentials</param>
        public void SetCredential(NetworkCredential credential)
        {
            if (credential == null)
            {
                throw new ArgumentNullException("credential");
            }

            var settings = mUserInfo.UserSettings;
            settings.UserDataComUser = credential.UserName;
            settings.UserDataComPassword = credential.Password;

            UserInfoProvider.SetUserInfo(mUserInfo);
        }

        #endregion
    }
}
