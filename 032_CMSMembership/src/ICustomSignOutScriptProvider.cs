using System.Web.UI;

namespace CMS.Membership
{
    /// <summary>
    /// Provides sign out script.
    /// </summary>
    public interface ICustomSignOutScriptProvider
    {
        /// <summary>
        /// Returns sign out script.
        /// </summary>
        /// <param name="finishCallBack">Finish call back.</param>
        /// <param name="page">Page instance.</param>
        /// <returns>Sign out script.</returns>
        string GetSignOutScript(string finishCallBack, Page page);
    }
}
