using System.Collections.Specialized;
using System.Configuration;

namespace CMS.Helpers
{
    /// <summary>
    /// Access to the application settings.
    /// </summary>
    public static class SettingsHelper
    {
        /// <summary>
        /// Application settings of the configuration file.
        /// </summary>
        public static NameValueCollection AppSettings
        {
            get
            {
                return ConfigurationManager.AppSettings;
            }
        }
    }
}
