using System;
using System.Configuration;

namespace EVVETIA
{
    /// <summary>
    /// Helper for reading application settings from app.config
    /// </summary>
    public static class SettingsHelper
    {
        /// <summary>
        /// Reads TestingMode setting from app.config.
        /// </summary>
        /// <returns>True if TestingMode is enabled, false otherwise</returns>
        public static bool TestingMode()
        {
            try
            {
                string mode = ConfigurationManager.AppSettings["TestingMode"];
                if (!string.IsNullOrEmpty(mode))
                {
                    // Handle both "true"/"false" and "1"/"0" formats
                    return mode.Equals("true", StringComparison.OrdinalIgnoreCase) || mode == "1";
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
