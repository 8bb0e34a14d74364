using CMS.DataEngine;

namespace CMS.Activities
{
    internal interface IActivitySettings
    {
        /// <summary>
        /// Returns true if activities are globally enabled for both the given site and the Activities module is loaded.
        /// </summary>
        /// <param name="siteName">Name of the site</param>
        bool ActivitiesEnabledAndModuleLoadedForSite(string siteName);
    }
}
