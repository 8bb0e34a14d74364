using System.Collections.Specialized;
using System.Configuration;
using System.IO;

using CMS.Base;

namespace CMS.Helpers
{
    /// <summary>
    /// Access to the application settings.
    /// </summary>
    public static class SettingsHelper
    {
        private static NameValueCollection mAppSettings;


        /// <summary>
        /// Application settings of the configuration file, or of the web application's web.config when <see cref="SystemContext.UseWebApplicationConfiguration"/> is set.
        /// The settings are loaded once; a cleared collection is loaded again on the next access.
        /// </summary>
        public static NameValueCollection AppSettings
        {
            get
            {
                if ((mAppSettings == null) || (mAppSettings.Count == 0))
                {
                    mAppSettings = LoadAppSettings();
                }

                return mAppSettings;
            }
        }


        /// <summary>
        /// Loads a copy of the application settings from the configuration in use.
        /// </summary>
        private static NameValueCollection LoadAppSettings()
        {
            if (!SystemContext.UseWebApplicationConfiguration)
            {
                return new NameValueCollection(ConfigurationManager.AppSettings);
            }

            var result = new NameValueCollection();
            var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(SystemContext.WebApplicationPhysicalPath, "web.config") };
            var settings = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings;
            foreach (KeyValueConfigurationElement setting in settings)
            {
                result[setting.Key] = setting.Value;
            }

            return result;
        }
    }
}
