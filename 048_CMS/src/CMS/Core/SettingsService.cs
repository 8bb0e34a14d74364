using CMS.Helpers;

namespace CMS.Core
{
    /// <summary>
    /// Default implementation of <see cref="ISettingsService"/>, reading the application settings.
    /// </summary>
    internal class SettingsService : ISettingsService
    {
        /// <summary>
        /// Returns the value of the application settings key, or null if the key is not set.
        /// </summary>
        /// <param name="keyName">Key name</param>
        public string this[string keyName]
        {
            get
            {
                return SettingsHelper.AppSettings[keyName];
            }
        }
    }
}
