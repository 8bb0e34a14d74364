namespace WinInstallerHelper
{
    /// <summary>
    /// How installation progress is shown to the user.
    /// </summary>
    public enum ShowProgressEnum
    {
        No,
        CommandPrompt,
        Window,
        Console = CommandPrompt
    }

    public enum InstallType
    {
        InstallAll,
        RemoveAll,
        Mix
    }

    /// <summary>
    /// Per-item action. No means leave the item as it is.
    /// </summary>
    public enum InstallOperation
    {
        No,
        Add,
        Remove
    }

    public enum LocationEnum
    {
        Local,
        VisualStudio,
        Remote,
        Modify,
        LocalIIS = Local,
        RemoteIIS = Remote,
        ModifyInstallation = Modify
    }

    public enum AppPoolEnum
    {
        Native,
        Classic,
        Integrated,
        Default
    }

    /// <summary>
    /// Generic progress interface
    /// </summary>
    public interface IProgressLog
    {
        void LogEvent(string message);
        void LogEvent(string message, bool includeDateTime);

        /// <summary>
        /// Write a message with a trailing newline character to the console and the log file.
        /// Used for logging installation progress.
        /// </summary>
        void LogEventToConsole(string message);
        void LogActivityIndicator(string message);

        /// <summary>
        /// Write a message without a trailing newline character.
        /// </summary>
        void LogActivityToConsole(string message);
        void SetProgress(int progress);

        void SendNotificationEmail(bool doNotCompressAttachment);
        void SendNotificationEmail(string message, bool doNotCompressAttachment);
    }

    /// <summary>
    /// Passes the calls of an installation running on a worker thread to a progress log owned by
    /// a window, on that window's thread.
    /// </summary>
    public class ProgressLogWrapper : IProgressLog
    {
        private readonly System.Windows.Forms.Control mOwner;
        private readonly IProgressLog mLog;


        /// <summary>
        /// Wraps the log; its calls run on the thread of the owner control.
        /// </summary>
        public ProgressLogWrapper(System.Windows.Forms.Control owner, IProgressLog log)
        {
            mOwner = owner;
            mLog = log;
        }


        private void Run(System.Action action)
        {
            if (mOwner.InvokeRequired)
            {
                mOwner.Invoke(action);
            }
            else
            {
                action();
            }
        }


        public void LogEvent(string message) { Run(() => mLog.LogEvent(message)); }
        public void LogEvent(string message, bool includeDateTime) { Run(() => mLog.LogEvent(message, includeDateTime)); }
        public void LogEventToConsole(string message) { Run(() => mLog.LogEventToConsole(message)); }
        public void LogActivityIndicator(string message) { Run(() => mLog.LogActivityIndicator(message)); }
        public void LogActivityToConsole(string message) { Run(() => mLog.LogActivityToConsole(message)); }
        public void SetProgress(int progress) { Run(() => mLog.SetProgress(progress)); }
        public void SendNotificationEmail(bool doNotCompressAttachment) { Run(() => mLog.SendNotificationEmail(doNotCompressAttachment)); }
        public void SendNotificationEmail(string message, bool doNotCompressAttachment) { Run(() => mLog.SendNotificationEmail(message, doNotCompressAttachment)); }
    }
}
