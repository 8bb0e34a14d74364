using System;
using System.Threading;
using System.Threading.Tasks;

using WinAppFoundation;

namespace EVVETIA
{
    /// <summary>
    /// Class for Checking of new hotfixes and upgrades.
    /// </summary>
    public class ThreadCheckNew
    {
        /// <summary>
        /// Contains an error message of the last process.
        /// </summary>
        private static String ErrMessage = null;

        /// <summary>
        /// Count of running threads.
        /// </summary>
        public static int RunningThreads = 0;

        /// <summary>
        /// If true, there is a new hotfix available.
        /// </summary>
        public static bool HotfixAvailable = false;

        /// <summary>
        /// New hotfix version number.
        /// </summary>
        public static String HotfixVersion = String.Empty;

        /// <summary>
        /// New hotfix item.
        /// </summary>
        public static HotfixItem NewHotfixItem = null;

        /// <summary>
        /// If true, there is a new upgrade available.
        /// </summary>
        public static bool UpgradeAvailable = false;

        /// <summary>
        /// New upgrade version number.
        /// </summary>
        public static String UpgradeVersion = String.Empty;

        /// <summary>
        /// New upgrade item.
        /// </summary>
        public static UpgradeItem NewUpgradeItem = null;

        /// <summary>
        /// Sets the start date of getting the releases.
        /// </summary>
        private DateTime FromDate = DateTime.MinValue;


        /// <summary>
        /// Run Checking of new hotfixes and upgrades asynchronously.
        /// </summary>
        /// <param name="from">Date from which list to load</param>
        public virtual void RunAsync(DateTime from)
        {
            if (from == DateTime.MinValue)
            {
                from = DateTime.Now.AddMonths(-6);
            }

            this.FromDate = from;

            var runTask = Task.Factory.StartNew(this.Run, TaskCreationOptions.AttachedToParent);
        }


        /// <summary>
        /// Checks for new hotfixes and upgrades.
        /// </summary>
        private void Run()
        {
            Log.LogEvent("THREADCheckNew:Entering Run() method", EventTypeEnum.AdvancedInformation);
            if (RunningThreads < 0)
            {
                RunningThreads = 0;
            }
            if (Interlocked.CompareExchange(ref RunningThreads, 1, 0) != 0)
            {
                return;
            }

            // RESET
            ErrMessage = null;
            HotfixAvailable = false;
            UpgradeAvailable = false;


            try
            {
                UpgradeService.CMSUpgradeServiceSoapClient ws = null;

                try
                {
                    Log.LogEvent("THREADCheckNew:Creating web service client", EventTypeEnum.AdvancedInformation);
                    // Get hotfixes and upgrades list
                    ws = new UpgradeService.CMSUpgradeServiceSoapClient();

                    Log.LogEvent(String.Format("THREADCheckNew:Loading hotfixes list (FromDate={0})", this.FromDate.ToString("yyyy-MM-dd HH:mm:ss")), EventTypeEnum.AdvancedInformation);
                    UpgradeService.HotfixListItem[] hotItems = ws.GetHotfixListFrom(this.FromDate);
                    Log.LogEvent("THREADCheckNew:Hotfixes list has been loaded", EventTypeEnum.AdvancedInformation);

                    Log.LogEvent(String.Format("THREADCheckNew:Loading upgrades list (FromDate={0})", this.FromDate.ToString("yyyy-MM-dd HH:mm:ss")), EventTypeEnum.AdvancedInformation);
                    UpgradeService.UpgradeListItem[] upgItems = ws.GetUpgradeListFrom(this.FromDate);
                    Log.LogEvent("THREADCheckNew:Upgrades list has been loaded", EventTypeEnum.AdvancedInformation);


                    // Hotfix
                    HotfixAvailable = ((hotItems != null) && (hotItems.Length > 0));
                    if (HotfixAvailable)
                    {
                        HotfixVersion = hotItems[0].Version;
                        NewHotfixItem = new HotfixItem(hotItems[0].Version, hotItems[0].DocumentID, hotItems[0].ReleaseDate, hotItems[0].BaseURLPath, hotItems[0].DisplayName, hotItems[0].AvailableOnlyFor);
                    }

                    // Upgrade
                    UpgradeAvailable = (upgItems != null) && (upgItems.Length > 0);
                    if (UpgradeAvailable)
                    {
                        UpgradeVersion = upgItems[0].FromVersion + "->" + upgItems[0].ToVersion;
                        NewUpgradeItem = new UpgradeItem(upgItems[0].FromVersion, upgItems[0].ToVersion, upgItems[0].DocumentID, upgItems[0].ReleaseDate, upgItems[0].BaseURLPath, upgItems[0].DisplayName, upgItems[0].AvailableOnlyFor);
                    }

                    Log.LogEvent(String.Format("THREADCheckNew:HotfixVersion={0}; UpgradeVersion={1}", HotfixVersion ?? "(null)", UpgradeVersion ?? "(null)"), EventTypeEnum.AdvancedInformation);
                    ws.Close();
                }
                catch (Exception ex)
                {
                    if (ws != null)
                    {
                        ws.Abort();
                    }
                    ErrMessage = ex.Message;
                    Log.LogError("THREADCheckNew:Failed to check new hotfixes/upgrades", ex, EventTypeEnum.AdvancedInformation);
                }
            }
            finally
            {
                Interlocked.Decrement(ref RunningThreads);
                Log.LogEvent("THREADCheckNew:Leaving Run() method", EventTypeEnum.AdvancedInformation);
            }
        }

    }

}
