using System;

namespace CMS.Base
{
    /// <summary>
    /// System context of the running application. The host application sets it at start.
    /// </summary>
    public static class SystemContext
    {
        #region "Variables"

        private static string mWebApplicationPhysicalPath;

        #endregion


        #region "Properties"

        /// <summary>
        /// True if the application runs with full trust.
        /// </summary>
        public static bool IsFullTrustLevel
        {
            get
            {
                return AppDomain.CurrentDomain.IsFullyTrusted;
            }
        }


        /// <summary>
        /// True if the application runs as a web site.
        /// </summary>
        public static bool IsWebSite
        {
            get;
            set;
        }


        /// <summary>
        /// True if the application runs in development mode.
        /// </summary>
        public static bool DevelopmentMode
        {
            get;
            set;
        }


        /// <summary>
        /// True if the application settings are read from the web.config of the web application (<see cref="WebApplicationPhysicalPath"/>) instead of the configuration of the running program.
        /// </summary>
        public static bool UseWebApplicationConfiguration
        {
            get;
            set;
        }


        /// <summary>
        /// Name of the machine.
        /// </summary>
        public static string MachineName
        {
            get
            {
                return Environment.MachineName;
            }
        }


        /// <summary>
        /// Physical path of the web application. The application base folder by default.
        /// </summary>
        public static string WebApplicationPhysicalPath
        {
            get
            {
                return mWebApplicationPhysicalPath ?? AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
            }
            set
            {
                mWebApplicationPhysicalPath = value;
            }
        }

        #endregion
    }
}
