using System.Collections.Generic;

namespace CMS.Synchronization
{
    /// <summary>
    /// Integration with external systems through the integration connectors.
    /// </summary>
    public static class IntegrationHelper
    {
        private static List<string> mConnectorNames;


        /// <summary>
        /// Names of the loaded (enabled) integration connectors, loaded on first use.
        /// </summary>
        public static IList<string> ConnectorNames
        {
            get
            {
                return mConnectorNames ?? (mConnectorNames = IntegrationConnectorInfoProvider.GetEnabledConnectorNames());
            }
        }


        /// <summary>
        /// Initializes the integration: the connectors are loaded on their first use.
        /// </summary>
        public static void Init()
        {
            InvalidateConnectors();
        }


        /// <summary>
        /// Drops the loaded connectors, so they are loaded again on their next use.
        /// </summary>
        public static void InvalidateConnectors()
        {
            IntegrationConnectorInfoProvider.Clear(false);
            mConnectorNames = null;
        }
    }
}
