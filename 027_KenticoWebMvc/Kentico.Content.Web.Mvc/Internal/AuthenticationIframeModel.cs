using System.Collections.Generic;

namespace Kentico.Content.Web.Mvc.Internal
{
    /// <summary>
    /// Model of the frame which signs the administration's user in on the site.
    /// </summary>
    public class AuthenticationIframeModel
    {
        /// <summary>
        /// Gets or sets the host names of the administration allowed to send the sign-in token.
        /// </summary>
        public IEnumerable<string> AllowedHostnames
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the URL the sign-in token is posted to.
        /// </summary>
        public string AuthenticationEndpoint
        {
            get;
            set;
        }
    }
}
