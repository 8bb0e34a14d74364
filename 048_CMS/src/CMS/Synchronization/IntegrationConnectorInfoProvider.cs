using System.Collections.Generic;
using System.Data;
using System.Linq;

using CMS.DataEngine;

namespace CMS.Synchronization
{
    /// <summary>
    /// Provides the integration connectors. Keeps the loaded connector names until <see cref="Clear"/>.
    /// </summary>
    public static class IntegrationConnectorInfoProvider
    {
        private static List<string> mEnabledConnectorNames;


        /// <summary>
        /// Returns the names of the enabled integration connectors.
        /// </summary>
        public static List<string> GetEnabledConnectorNames()
        {
            return mEnabledConnectorNames ?? (mEnabledConnectorNames = ConnectionHelper.ExecuteQuery("SELECT ConnectorName FROM Integration_Connector WHERE ConnectorEnabled = @Enabled ORDER BY ConnectorName", new QueryDataParameters { { "@Enabled", true } })
                                                                                       .Tables[0].Rows.Cast<DataRow>().Select(row => (string)row[0]).ToList());
        }


        /// <summary>
        /// Drops the loaded connector names.
        /// </summary>
        /// <param name="logTasks">If true, web farm tasks are logged (there is no web farm here)</param>
        public static void Clear(bool logTasks)
        {
            mEnabledConnectorNames = null;
        }
    }
}
