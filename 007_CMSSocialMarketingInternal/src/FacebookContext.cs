using System;
using System.ComponentModel;

using CMS.Base;

namespace CMS.SocialMarketing.Internal
{
    /// <summary>
    /// Provides a mechanism for storing value-by-key where the context/storage is limited to the currently executing Facebook Connector.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class FacebookContext : AbstractContext<FacebookContext>
    {
        /// <summary>
        /// The Facebook access token. 
        /// </summary>
        public static String FacebookAccessToken
        {
            get;
            set;
        }
    }
}
