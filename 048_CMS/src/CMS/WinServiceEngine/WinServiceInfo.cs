using System.ServiceProcess;

namespace CMS.WinServiceEngine
{
    /// <summary>
    /// Installed Windows service, with the status that the service control reported.
    /// </summary>
    public class WinServiceInfo
    {
        /// <summary>
        /// Service name.
        /// </summary>
        public string ServiceName
        {
            get;
            set;
        }


        /// <summary>
        /// Status of the service.
        /// </summary>
        public ServiceControllerStatus Status
        {
            get;
            set;
        }
    }
}
