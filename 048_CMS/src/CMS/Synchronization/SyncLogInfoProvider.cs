using CMS.DataEngine;

namespace CMS.Synchronization
{
    /// <summary>
    /// Provides the log of the failed synchronizations.
    /// </summary>
    public class SyncLogInfoProvider : AbstractInfoProvider<SyncLogInfo, SyncLogInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SyncLogInfoProvider()
            : base(SyncLogInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Inserts or updates the log record.
        /// </summary>
        /// <param name="info">Log record</param>
        public static void SetSyncLogInfo(SyncLogInfo info)
        {
            ProviderObject.SetInfo(info);
        }
    }
}
