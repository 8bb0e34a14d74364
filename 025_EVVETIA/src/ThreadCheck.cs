using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using WinAppFoundation;

using InstallationHelper;

namespace EVVETIA
{
    /// <summary>
    /// Class for checking currently installed hotfix version on a selected instance of CMS.
    /// </summary>
    public class ThreadCheck
    {
        private WebProjectList ProjList;
        private List<Guid> GUIDs;


        /// <summary>
        /// Number of currently running threads. 
        /// </summary>
        public static int Running = 0;


        /// <summary>
        /// Guards the check and the change of Running.
        /// </summary>
        private static readonly object RunLock = new object();


        /// <summary>
        /// Max number of items in the project list, for which the hotfix is to be downloaded
        /// </summary>
        public static int MaxItems;

        /// <summary>
        /// Number of items in the project list already checked for hotix
        /// </summary>
        public static int ProcessedItems;

        
        /// <summary>
        /// Initializes a new instance of the ThreadCheck class.
        /// </summary>
        public ThreadCheck()
        {
        }


        /// <summary>
        /// Runs an asynchronous, background thread for checking the hotfix of CMS.
        /// </summary>
        /// <param name="guids">GUIDs of the items to be selected in the <paramref name="projList"/>.</param>
        /// <param name="projList">Related WebProjectList</param>
        public void RunAsync(List<Guid> guids, WebProjectList projList)
        {
            GUIDs = guids;
            ProjList = projList;

            Thread thread = new Thread(new ThreadStart(Run));
            thread.Start();
        }

        /// <summary>
        /// Runs the following thread for checking the hotfix of CMS.
        /// </summary>
        private void Run()
        {
            Log.LogEvent("THREADCheck:Entering Run() method", EventTypeEnum.Automation);
            if ((ProjList != null) && (GUIDs != null) && (GUIDs.Count > 0) && TryStartRun())
            {
                try
                {
                    MaxItems = GUIDs.Count;
                    // Reset the amount of processed items
                    ProcessedItems = 0;

                    for (int i=0; i<GUIDs.Count; i++)
                    {
                        WebProjectItem wi = ProjList.SelectItem(GUIDs[i]);
                        if (wi != null)
                        {
                            try
                            {
                                Log.LogEvent(String.Format("THREADCheck:Checking path '{0}'", wi.Path ?? "(null)"), EventTypeEnum.Automation);
                                wi.FailedPath = String.IsNullOrEmpty(wi.Path) || !Directory.Exists(wi.Path);
                            }
                            catch (Exception ex)
                            {
                                wi.FailedHotfixDetection = true;
                                Log.LogError("THREADCheck:Failed", ex, EventTypeEnum.Automation);
                            }
                            if (!wi.FailedPath)
                            {
                                try
                                {
                                    WebProjectInfo wpi = new WebProjectInfo(wi.Path);
                                    Log.LogEvent(String.Format("THREADCheck:Loading hotfix version of '{0}'", wpi.WebProjectPath ?? "(null)"), EventTypeEnum.Automation);
                                    int hotfix = CMSFilesHelper.GetHotfixVersionFromFile(wpi.WebProjectPath);
                                    wi.CurrentHotfix = hotfix;
                                    // Explicit CMS version detection
                                    try
                                    {
                                        CMSVersion v = CMSFilesHelper.GetTargetVersion(wpi.WebProjectPath, "bin");
                                        if (!String.IsNullOrEmpty(v.MainVersion))
                                            wi.Version = v;
                                    }
                                    catch { }
                                }
                                catch(Exception ex)
                                {
                                    wi.FailedHotfixDetection = true;

                                    Log.LogError("THREADCheck:Failed to load hotfix version.", ex, EventTypeEnum.Automation);
                                }
                            }
                        }
                        // Increase the amount of processed items
                        ProcessedItems++;
                    }
                }
                finally
                {
                    lock (RunLock)
                    {
                        Running--;
                    }
                    Log.LogEvent("THREADCheck:Leaving Run() method", EventTypeEnum.Automation);
                }
            }
        }


        /// <summary>
        /// Counts a new run in, unless another one is running.
        /// </summary>
        private static bool TryStartRun()
        {
            lock (RunLock)
            {
                if (Running > 0)
                {
                    return false;
                }
                // Safe guard against a thread not finishing
                if (Running < 0)
                {
                    Running = 0;
                }
                Running++;
                return true;
            }
        }
    }
}
