using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Text;
using System.Threading;

using WinAppFoundation;

namespace EVVETIA
{
    /// <summary>
    /// Class downloading requested files.
    /// </summary>
    public class ThreadDownload
    {
        /// <summary>
        /// Count of running threads.
        /// </summary>
        private static int RunningThreads = 0;

        /// <summary>
        /// Contains HotfixUpgrade item that will be downloaded.
        /// </summary>
        private List<FromToPair> ToDownload;

        /// <summary>
        /// Contains log of downloading files.
        /// </summary>
        public static StringBuilder DownloadLog = new StringBuilder();

        /// <summary>
        /// Count of download items.
        /// </summary>
        public static int TotalItems
        {
            get;
            private set;
        }

        /// <summary>
        /// Count of processed items.
        /// </summary>
        private static int ProcessedItems = 0;


        /// <summary>
        /// Last progress update as total percent.
        /// </summary>
        public static int TotalPercent
        {
            get;
            private set;
        }


        /// <summary>
        /// Processed items as total percent.
        /// </summary>
        public static int TotalPercentProcessed
        {
            get;
            private set;
        }

        /// <summary>
        /// If true thread loading was stopped.
        /// </summary>
        public static bool DownloadingStopped
        {
            get;
            private set;
        }


        /// <summary>
        /// Gets value indicating whether some error occurred.
        /// </summary>
        public static bool ErrorOccurred
        {
            get;
            private set;
        }

        /// <summary>
        /// Indicates whether thread is currently runnning.
        /// </summary>
        public static bool Running
        {
            get
            {
                return RunningThreads > 0;
            }
        }

        /// <summary>
        /// Thread flag.
        /// </summary>
        private static bool DownloadingCompleted = false;

        /// <summary>
        /// Error reported by the last completed download.
        /// </summary>
        private static Exception DownloadError = null;


        /// <summary>
        /// Constructor.
        /// </summary>
        public ThreadDownload()
        {
        }


        /// <summary>
        /// Run loading of hotfix/upgrade items.
        /// </summary>
        /// <param name="toDownload">List of pairs From-To loaded from hotfix/upgrade file</param>
        public void RunAsync(List<FromToPair> toDownload)
        {
            if (Interlocked.CompareExchange(ref RunningThreads, 1, 0) != 0)
            {
                return;
            }
            if ((toDownload == null) || (toDownload.Count <= 0))
            {
                Interlocked.Exchange(ref RunningThreads, 0);
                return;
            }
            ToDownload = toDownload;
            TotalItems = toDownload.Count;
            TotalPercent = TotalItems * 100;
            TotalPercentProcessed = 0;
            ProcessedItems = 0;

            // RESET
            DownloadingStopped = false;
            ErrorOccurred = false;
            DownloadLog.Length = 0;

            Thread runThread = new Thread(new ThreadStart(this.Run));
            runThread.Start();
        }


        /// <summary>
        /// Stop downloading in progress.
        /// </summary>
        public static void Stop()
        {
            DownloadingStopped = true;
        }


        /// <summary>
        /// Loads requested files.
        /// </summary>
        private void Run()
        {
            String downloadingInfo=null;
            try
            {
                // For each file load item and save it to local storage
                for (int i = 0; i < ToDownload.Count; i++)
                {
                    WebClient client = null;
                    try
                    {
                        ProcessedItems++;
                        String from = ToDownload[i].From;
                        String to = ToDownload[i].To + ".tmp";

                        // Delete original temp file if exists
                        if (System.IO.File.Exists(to))
                        {
                            System.IO.File.Delete(to);
                        }

                        TempStorage.CreateTargetPath(ToDownload[i].To);

                        // Indicate that file is being downloaded
                        ToDownload[i].Downloading = true;

                        downloadingInfo = String.Format(ResHelper.GetString("threaddownload.downloadingfile"), from);
                        DownloadLog.AppendLine(downloadingInfo);
                        Log.LogEvent(downloadingInfo, EventTypeEnum.AdvancedInformation);

                        client = new WebClient();

                        // Hook on Events
                        client.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
                        client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);

                        // Download from uri
                        DownloadError = null;
                        DownloadingCompleted = false;
                        client.DownloadFileAsync(new Uri(ToDownload[i].From), to);
                        while (!DownloadingCompleted)
                        {
                            // Cancel download if all threads were canceled
                            if (DownloadingStopped)
                            {
                                client.CancelAsync();
                                downloadingInfo = String.Format(ResHelper.GetString("threaddownload.downloadingfilestopped"), from);
                                DownloadLog.AppendLine(downloadingInfo);
                                Log.LogEvent(downloadingInfo, EventTypeEnum.AdvancedInformation);
                                return;
                            }

                            Thread.Sleep(250);
                        }

                        if (DownloadError != null)
                        {
                            throw new Exception(DownloadError.Message, DownloadError);
                        }

                        if (System.IO.File.Exists(ToDownload[i].To))
                        {
                            System.IO.File.Delete(ToDownload[i].To);
                        }
                        System.IO.File.Move(to, ToDownload[i].To);

                        // Indicate that file is fully downloaded
                        ToDownload[i].Downloading = false;
                        ToDownload[i].Downloaded = true;

                        downloadingInfo = String.Format(ResHelper.GetString("threaddownload.downloadingfilefinished"), from);
                        DownloadLog.AppendLine(downloadingInfo);
                        Log.LogEvent(downloadingInfo, EventTypeEnum.AdvancedInformation);
                    }
                    catch (Exception ex)
                    {
                        ErrorOccurred = true;
                        ToDownload[i].Err = ex.Message;
                        DownloadLog.AppendLine(ex.Message);
                        Log.LogError(ex.Message, null, EventTypeEnum.AdvancedInformation);
                        downloadingInfo = String.Format(ResHelper.GetString("threaddownload.downloadingfilefailed"), ToDownload[i].To);
                        DownloadLog.AppendLine(downloadingInfo);
                        Log.LogError(downloadingInfo, null, EventTypeEnum.AdvancedInformation);

                        // Remove file if exists
                        try
                        {
                            if (System.IO.File.Exists(ToDownload[i].To + ".tmp"))
                            {
                                System.IO.File.Delete(ToDownload[i].To + ".tmp");
                            }
                        }
                        catch { }
                    }
                    finally
                    {
                        // Indicate that file is not being downloaded
                        ToDownload[i].Downloading = false;
                        if (client != null)
                        {
                            client.Dispose();
                        }
                    }
                }
            }
            finally
            {
                RunningThreads--;
            }
        }


        /// <summary>
        /// Returns Total progress when the progress is changed.
        /// </summary>
        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            int progIndex = ProcessedItems - 1;
            if (progIndex < 0)
            {
                progIndex = 0;
            }
            TotalPercentProcessed = progIndex * 100 + e.ProgressPercentage;
        }


        /// <summary>
        /// Performed when downloading of a file is completed.
        /// </summary>
        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            DownloadError = e.Error;
            DownloadingCompleted = true;
        }

    }
}
