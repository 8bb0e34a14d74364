using System;

using CMS;
using CMS.Core;
using CMS.DataEngine;
using CMS.Helpers;

[assembly: RegisterWrapper(typeof(ISettingsService), typeof(SettingsService))]

namespace CMS.Core
{
    /// <summary>
    /// Default implementation of <see cref="ISettingsService"/>, reading the application settings.
    /// </summary>
    internal class SettingsService : ISettingsService
    {
        /// <summary>
        /// Returns the value of the application settings key; without one, the value of the settings key in the database
        /// (a "SiteName.KeyName" key reads the site's value) when a database is configured; else null.
        /// </summary>
        /// <param name="keyName">Key name</param>
        public string this[string keyName]
        {
            get
            {
                return SettingsHelper.AppSettings[keyName] ?? (String.IsNullOrEmpty(ConnectionHelper.ConnectionString) ? null : SettingsKeyInfoProvider.GetValue(keyName));
            }
        }
    }
}
