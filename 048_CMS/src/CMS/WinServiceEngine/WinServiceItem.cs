using System;

using CMS.Helpers;

namespace CMS.WinServiceEngine
{
    /// <summary>
    /// Windows service of the web application, as the services definition file describes it.
    /// </summary>
    public class WinServiceItem
    {
        #region "Properties"

        /// <summary>
        /// File name of the service's executable in the bin folder of the web application.
        /// </summary>
        public string AssemblyName
        {
            get;
            set;
        }


        /// <summary>
        /// Service name; {0} stands for the application GUID without dashes.
        /// </summary>
        public string Name
        {
            get;
            set;
        }


        /// <summary>
        /// Display name; {0} stands for the application name. The service name is used when it is empty.
        /// </summary>
        public string DisplayName
        {
            get;
            set;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns the service name of this web application (the name with the application GUID).
        /// </summary>
        public string GetServiceName()
        {
            Guid appGuid = ValidationHelper.GetGuid(SettingsHelper.AppSettings["CMSApplicationGuid"], Guid.Empty);

            return String.Format(Name, appGuid.ToString("N"));
        }


        /// <summary>
        /// Returns the display name of the service for this web application.
        /// </summary>
        public string GetServiceDisplayName()
        {
            return String.IsNullOrEmpty(DisplayName) ? GetServiceName() : String.Format(DisplayName, SystemHelper.ApplicationName);
        }

        #endregion
    }
}
