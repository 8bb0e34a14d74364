using CMS.Helpers;

namespace CMS.DeviceProfiles
{
    /// <summary>
    /// Device detection settings.
    /// </summary>
    public static class DeviceContext
    {
        /// <summary>
        /// True if devices are detected through the FiftyOne library: the app setting CMSFiftyOneDegreesEnabled, true by default.
        /// </summary>
        public static bool FiftyOneDegreesEnabled
        {
            get
            {
                return ValidationHelper.GetBoolean(SettingsHelper.AppSettings["CMSFiftyOneDegreesEnabled"], true);
            }
        }
    }
}
