using System.Linq;

using CMS.Base;
using CMS.DataEngine;

namespace CMS.Synchronization
{
    /// <summary>
    /// Provides the target servers. Keeps the loaded servers until <see cref="Clear"/>.
    /// </summary>
    public class ServerInfoProvider : AbstractInfoProvider<ServerInfo, ServerInfoProvider>
    {
        private static readonly SafeDictionary<int, ServerInfo> mServers = new SafeDictionary<int, ServerInfo>();


        /// <summary>
        /// Constructor.
        /// </summary>
        public ServerInfoProvider()
            : base(ServerInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Returns the server with the ID, null if there is none.
        /// </summary>
        /// <param name="serverId">Server ID</param>
        public static ServerInfo GetServerInfo(int serverId)
        {
            lock (mServers)
            {
                return mServers[serverId] ?? (mServers[serverId] = ProviderObject.GetInfoById(serverId));
            }
        }


        /// <summary>
        /// Returns the enabled servers of the site.
        /// </summary>
        /// <param name="siteId">Site ID</param>
        public static ServerInfo[] GetEnabledServers(int siteId)
        {
            return ProviderObject.GetObjectQuery().WhereEquals("ServerSiteID", siteId).WhereEquals("ServerEnabled", true).ToArray();
        }


        /// <summary>
        /// Drops the loaded servers.
        /// </summary>
        /// <param name="logTasks">If true, web farm tasks are logged (there is no web farm here)</param>
        public static void Clear(bool logTasks)
        {
            lock (mServers)
            {
                mServers.Clear();
            }
        }
    }
}
