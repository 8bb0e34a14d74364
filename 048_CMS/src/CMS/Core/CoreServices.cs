namespace CMS.Core
{
    /// <summary>
    /// Provides the core services. A service without a registered implementation uses its default one.
    /// </summary>
    public static class CoreServices
    {
        /// <summary>
        /// Conversion service.
        /// </summary>
        public static IConversionService Conversion
        {
            get
            {
                return StaticServiceWrapper<IConversionService, ConversionService>.Service;
            }
        }


        /// <summary>
        /// Event log of the application.
        /// </summary>
        public static IEventLogService EventLog
        {
            get
            {
                return StaticServiceWrapper<IEventLogService, CMS.EventLog.EventLogService>.Service;
            }
        }


        /// <summary>
        /// Settings service.
        /// </summary>
        public static ISettingsService Settings
        {
            get
            {
                return StaticServiceWrapper<ISettingsService, SettingsService>.Service;
            }
        }
    }
}
