using System.Net.NetworkInformation;

namespace Installer
{
    /// <summary>
    /// Checks the network connection.
    /// </summary>
    public static class NetworkHelper
    {
        /// <summary>
        /// Returns true if a network interface other than loopback or tunnel is up.
        /// </summary>
        public static bool IsInternetAvailable()
        {
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if ((networkInterface.OperationalStatus == OperationalStatus.Up)
                    && (networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    && (networkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
