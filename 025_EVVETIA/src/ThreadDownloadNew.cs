using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

using WinAppFoundation;

namespace EVVETIA
{
    /// <summary>
    /// Handles downloading UpgradeItems and HotfixItems in the background
    /// </summary>
    public class ThreadDownloadNew
    {
        /// <summary>
        /// Items to download
        /// </summary>
        private List<FromToPair> mToDownload;


        /// <summary>
        /// Currently running threads
        /// </summary>
        public static int RunningThreads = 0;

        /// <summary>
        /// Total number of items to download
        /// </summary>
        public static int TotalItems;

        /// <summary>
        /// Number of items already processed
        /// </summary>
        public static int ProcessedItems;

        /// <summary>
        /// True when an error occurred during the downloading.
        /// </summary>
        public static bool ErrorOccurred = false;
        public static StringBuilder DownloadLog = new StringBuilder();

        /// <summary>
        /// Starts downloading the given items in a background thread.
        /// </summary>
        /// <param name="toDownload">Items to download.</param>
        public void RunAsync(List<FromToPair> toDownload)
        {
            if (Interlocked.CompareExchange(ref RunningThreads, 1, 0) != 0)
            {
                return;
            }

            if (toDownload == null || toDownload.Count <= 0)
            {
                Interlocked.Decrement(ref RunningThreads);
                return;
            }

            mToDownload = toDownload;

            // Set the total amount of items
            TotalItems = toDownload.Count;

            // Reset the amount of processed items
            ProcessedItems = 0;

            // Reset the error flag
            ErrorOccurred = false;

            // Start the download in the new thread
            Thread thread = new Thread(new ThreadStart(Run));
            thread.Start();
        }


        /// <summary>
        /// Download
        /// </summary>
        private void Run()
        {
            try
            {
                // The running thread counter is incremented in RunAsync

                foreach (FromToPair ftPair in this.mToDownload)
                {
                    try
                    {
                        ProcessedItems++;

                        string itemDownloadTarget = ftPair.To + ".tmp";

                        // Delete the temporary file if exists
                        if (File.Exists(itemDownloadTarget))
                        {
                            File.Delete(itemDownloadTarget);
                        }
                        TempStorage.CreateTargetPath(ftPair.To);

                        string message;
                        using (WebClient client = new WebClient())
                        {
                            // Mark that this item is being downloaded now
                            ftPair.Downloading = true;

                            message = String.Format(ResHelper.GetString("threaddownload.downloadingfile"), ftPair.From);
                            DownloadLog.AppendLine(message);
                            Log.LogEvent(message, EventTypeEnum.Automation);

                            client.DownloadFile(ftPair.From, itemDownloadTarget);
                        }

                        if (File.Exists(ftPair.To))
                        {
                            File.Delete(ftPair.To);
                        }

                        File.Move(itemDownloadTarget, ftPair.To);

                        // Mark that this file is downloaded now
                        ftPair.Downloading = false;
                        ftPair.Downloaded = true;

                        message = String.Format(ResHelper.GetString("threaddownload.downloadingfilefinished"), ftPair.From);
                        DownloadLog.AppendLine(message);
                        Log.LogEvent(message, EventTypeEnum.Automation);
                    }
                    catch (Exception ex)
                    {
                        ErrorOccurred = true;
                        ftPair.Err = ex.Message;
                        DownloadLog.AppendLine(ex.Message);
                        string message = String.Format(ResHelper.GetString("threaddownload.downloadingfilefailed"), ftPair.To);
                        DownloadLog.AppendLine(message);

                        Log.LogError("THREADDOWNLOADNEW:Failed download.", ex, EventTypeEnum.Automation);

                        // Try to delete the dwonloaded file, if any problem occured
                        try
                        {
                            if (File.Exists(ftPair.To + ".tmp"))
                            {
                                File.Delete(ftPair.To + ".tmp");
                            }
                        }
                        catch
                        {
                        }
                    }
                    finally
                    {
                        // First of all, ensure that the thread reset the flag
                        ftPair.Downloading = false;
                    }
                }
            }
            finally
            {
                Interlocked.Decrement(ref RunningThreads);
            }
        }
    }
}
