using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;

namespace WinAppFoundation
{
    /// <summary>
    /// Downloads files in the background, one after another or all at once, and checks their size and checksum.
    /// </summary>
    public class DownloadHelper
    {
        #region "Events"

        /// <summary>
        /// Handler of a finished download.
        /// </summary>
        /// <param name="item">Downloaded item (see its status)</param>
        public delegate void ItemDownloaded(DownloadItem item);


        /// <summary>
        /// Fired when a download succeeds, fails or is cancelled.
        /// </summary>
        public event ItemDownloaded OnItemDownloaded;

        #endregion


        #region "Variables"

        private readonly List<DownloadItem> mDownloadItems = new List<DownloadItem>();
        private readonly Dictionary<DownloadItem, WebClient> mClients = new Dictionary<DownloadItem, WebClient>();

        #endregion


        #region "Properties"

        /// <summary>
        /// Whether files are downloaded at once; else one after another.
        /// </summary>
        public bool AllowSimultaneousDownload { get; set; }


        /// <summary>
        /// Items downloaded so far.
        /// </summary>
        public IEnumerable<DownloadItem> DownloadItems
        {
            get
            {
                lock (mDownloadItems)
                {
                    return mDownloadItems.ToList();
                }
            }
        }


        /// <summary>
        /// True while a download runs or waits.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return DownloadItems.Any(item => (item.Status == DownloadStatusEnum.Downloading) || (item.Status == DownloadStatusEnum.Queued));
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Starts (or queues) the download of the file.
        /// </summary>
        /// <param name="url">URL of the file</param>
        /// <param name="targetFile">Path the file is saved to</param>
        /// <param name="checksum">Expected SHA-256 checksum (hex), or empty for no check</param>
        /// <param name="fileSize">Expected size in bytes, or 0 for no check</param>
        public DownloadItem Download(string url, string targetFile, string checksum, long fileSize)
        {
            DownloadItem item = new DownloadItem { URLFrom = url, TargetFile = targetFile, Checksum = checksum, FileSize = fileSize, Status = DownloadStatusEnum.Queued };
            lock (mDownloadItems)
            {
                mDownloadItems.Add(item);
            }

            StartNext();
            return item;
        }


        /// <summary>
        /// Cancels the running and queued downloads.
        /// </summary>
        public void Cancel()
        {
            lock (mDownloadItems)
            {
                foreach (DownloadItem item in mDownloadItems.Where(i => i.Status == DownloadStatusEnum.Queued))
                {
                    item.Status = DownloadStatusEnum.Cancelled;
                }

                foreach (WebClient client in mClients.Values)
                {
                    client.CancelAsync();
                }
            }
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Starts the queued downloads that may run now.
        /// </summary>
        private void StartNext()
        {
            lock (mDownloadItems)
            {
                foreach (DownloadItem item in mDownloadItems.Where(i => i.Status == DownloadStatusEnum.Queued).ToList())
                {
                    if (!AllowSimultaneousDownload && mDownloadItems.Any(i => i.Status == DownloadStatusEnum.Downloading))
                    {
                        return;
                    }

                    item.Status = DownloadStatusEnum.Downloading;
                    WebClient client = new WebClient();
                    client.DownloadFileCompleted += (sender, e) => Completed(item, e);
                    mClients[item] = client;
                    client.DownloadFileAsync(new Uri(item.URLFrom), item.TargetFile);
                }
            }
        }


        /// <summary>
        /// Checks the downloaded file and reports the item.
        /// </summary>
        private void Completed(DownloadItem item, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                item.Status = DownloadStatusEnum.Cancelled;
            }
            else if (e.Error != null)
            {
                item.ErrorMessage = e.Error.Message;
                item.Status = DownloadStatusEnum.Failed;
            }
            else
            {
                item.ErrorMessage = CheckFile(item);
                item.Status = (item.ErrorMessage == null) ? DownloadStatusEnum.Succeeded : DownloadStatusEnum.Failed;
            }

            lock (mDownloadItems)
            {
                mClients[item].Dispose();
                mClients.Remove(item);
            }

            OnItemDownloaded?.Invoke(item);
            StartNext();
        }


        /// <summary>
        /// Returns why the downloaded file does not match its size or checksum, or null.
        /// </summary>
        private static string CheckFile(DownloadItem item)
        {
            if ((item.FileSize > 0) && (new FileInfo(item.TargetFile).Length != item.FileSize))
            {
                return $"The size of the file '{item.TargetFile}' differs from {item.FileSize} bytes.";
            }

            if (!String.IsNullOrEmpty(item.Checksum))
            {
                using (SHA256 sha = SHA256.Create())
                using (FileStream stream = File.OpenRead(item.TargetFile))
                {
                    string hash = BitConverter.ToString(sha.ComputeHash(stream)).Replace("-", "");
                    if (!String.Equals(hash, item.Checksum, StringComparison.OrdinalIgnoreCase))
                    {
                        return $"The checksum of the file '{item.TargetFile}' does not match.";
                    }
                }
            }

            return null;
        }

        #endregion
    }
}
