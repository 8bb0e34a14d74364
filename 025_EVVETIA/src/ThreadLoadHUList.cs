using System;
using System.Threading;

using WinAppFoundation;

namespace EVVETIA
{
    /// <summary>
    /// Class for loading the hotfix/upgrade items from webservice of from offline file in the separate thread.
    /// </summary>
    public class ThreadLoadHUList
    {
        /// <summary>
        /// Contains an error message of the last load process.
        /// </summary>
        public static String ErrMessage;

        /// <summary>
        /// Count of running threads.
        /// </summary>
        public static int RunnigThreads;

        /// <summary>
        /// If true, loading from service failed.
        /// </summary>
        public static bool ServiceFailed;

        /// <summary>
        /// If true the items were successfully loaded from off-line file.
        /// </summary>
        public static bool LoadedFromFile;


        /// <summary>
        /// Main list to load to.
        /// </summary>
        private HotfixUpgradeList HUList;

        /// <summary>
        /// Offline file name.
        /// </summary>
        private String OfflineFile;

        /// <summary>
        /// Hotfix/upgrades items Min Version.
        /// </summary>
        private int lowestSupportedVersion;

        /// <summary>
        /// Hotfix/upgrades items Max Version.
        /// </summary>
        private int highestSupportedVersion;


        /// <summary>
        /// Run Update items downloading asynchronously.
        /// </summary>
        /// <param name="huList">Main list to load hotfixes/upgrades to</param>
        /// <param name="offlineFile">Offline file to load list of items from if service could not be accessed</param>
        /// <param name="lowestVersion">Hotfix/upgrades items Min Version</param>
        /// <param name="highestVersion">Hotfix/upgrades items Max Version</param>
        public void RunAsync(HotfixUpgradeList huList, String offlineFile, int lowestVersion, int highestVersion)
        {
            if (huList == null)
            {
                return;
            }

            this.HUList = huList;
            this.OfflineFile = offlineFile;
            this.lowestSupportedVersion = lowestVersion;
            this.highestSupportedVersion = highestVersion;

            if (RunnigThreads > 0)
            {
                Log.LogEvent("THREADHUList:Leaving RunAsync() method - thread is already running", EventTypeEnum.AdvancedInformation);
                return;
            }

            if (RunnigThreads < 0)
            {
                RunnigThreads = 0;
            }

            // Counted before the thread starts, so that the caller's load timer can't see no running thread before the loading begins
            RunnigThreads++;

            // Create thread
            Thread runThread = new Thread(new ThreadStart(this.Run));
            runThread.Start();
        }


        /// <summary>
        /// Loads HU list from webservice, or alternatively from offline file.
        /// </summary>
        private void Run()
        {
            Log.LogEvent("THREADHUList:Entering Run() method", EventTypeEnum.AdvancedInformation);
            try
            {

                ServiceFailed = false;
                LoadedFromFile = false;
                ErrMessage = null;
                UpgradeService.CMSUpgradeServiceSoapClient ws = null;

                try
                {
                    Log.LogEvent("THREADHUList:Creating web service client", EventTypeEnum.AdvancedInformation);
                    // Get hotfixes and upgrades list
                    ws = new UpgradeService.CMSUpgradeServiceSoapClient();
                    Log.LogEvent("THREADHUList:Loading hotfixes list", EventTypeEnum.AdvancedInformation);
                    UpgradeService.HotfixListItem[] hotItems = ws.GetHotfixes(lowestSupportedVersion, highestSupportedVersion);
                    Log.LogEvent("THREADHUList:Hotfixes list has been loaded", EventTypeEnum.AdvancedInformation);

                    Log.LogEvent("THREADHUList:Loading upgrades list", EventTypeEnum.AdvancedInformation);
                    UpgradeService.UpgradeListItem[] upgItems = ws.GetUpgrades(lowestSupportedVersion, highestSupportedVersion);
                    Log.LogEvent("THREADHUList:Upgrades list has been loaded", EventTypeEnum.AdvancedInformation);

                    // Initialize main list
                    this.InitHUList(hotItems, upgItems);
                    ws.Close();
                }
                catch (Exception ex)
                {
                    if (ws != null)
                    {
                        ws.Abort();
                    }
                    ErrMessage = ex.Message;
                    Log.LogError("THREADHUList:Failed to load hotfix/upgrade list or connect to webservice.", ex, EventTypeEnum.AdvancedInformation);
                }

                // Try to load HU list from off-line file if service failed
                if (ErrMessage != null)
                {
                    ServiceFailed = true;
                    if (OfflineFile != null)
                    {
                        Log.LogEvent(String.Format("THREADHUList:Trying to load list from off-line file '{0}'", OfflineFile), EventTypeEnum.AdvancedInformation);
                        if (System.IO.File.Exists(OfflineFile))
                        {
                            try
                            {
                                Log.LogEvent("THREADHUList:Loading list from off-line file", EventTypeEnum.AdvancedInformation);
                                HUList.Deserialize(OfflineFile);
                                LoadedFromFile = true;
                                Log.LogEvent("THREADHUList:List loaded from off-line file", EventTypeEnum.AdvancedInformation);
                            }
                            catch (Exception ex)
                            {
                                Log.LogError("THREADHUList:Failed to load off-line file.", ex, EventTypeEnum.AdvancedInformation);
                            }
                        }
                        else
                        {
                            Log.LogEvent(String.Format("THREADHUList:Off-line file '{0}' not found", OfflineFile), EventTypeEnum.AdvancedInformation);
                        }
                    }
                }


            }
            finally
            {
                RunnigThreads--;
                Log.LogEvent("THREADHUList:Leaving Run() method", EventTypeEnum.AdvancedInformation);
            }
        }


        /// <summary>
        /// Fills up the main hotfix/upgrade items.
        /// </summary>
        /// <param name="hotItems">List of hotfixes from service</param>
        /// <param name="upgItems">List of upgrades from service</param>
        private void InitHUList(UpgradeService.HotfixListItem[] hotItems, UpgradeService.UpgradeListItem[] upgItems)
        {
            this.HUList.Clear();
            Log.LogEvent("THREADHUList:Initializing main list", EventTypeEnum.AdvancedInformation);
            try
            {
                // Upgrades
                if ((upgItems != null) && (upgItems.Length > 0))
                {
                    foreach (var upgItem in upgItems)
                    {
                        this.HUList.AddItem(new UpgradeItem(upgItem.FromVersion, upgItem.ToVersion, upgItem.DocumentID, upgItem.ReleaseDate, upgItem.BaseURLPath, upgItem.DisplayName, upgItem.AvailableOnlyFor));
                    }
                }

                // Hotfixes
                if ((hotItems != null) && (hotItems.Length > 0))
                {
                    foreach (var hotItem in hotItems)
                    {
                        this.HUList.AddItem(new HotfixItem(hotItem.Version, hotItem.DocumentID, hotItem.ReleaseDate, hotItem.BaseURLPath, hotItem.DisplayName, hotItem.AvailableOnlyFor));
                    }
                }
                Log.LogEvent("THREADHUList:Main list initialized", EventTypeEnum.AdvancedInformation);
            }
            catch (Exception ex)
            {
                Log.LogError("THREADHUList:Failed to initialize main list", ex, EventTypeEnum.AdvancedInformation);
            }
        }

    }
}
