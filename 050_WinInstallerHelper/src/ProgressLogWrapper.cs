namespace WinInstallerHelper
{
    /// <summary>
    /// How installation progress is shown to the user.
    /// </summary>
    public enum ShowProgressEnum
    {
        No,
        CommandPrompt,
        Window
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
    }

    public enum AppPoolEnum
    {
        Native,
        Classic,
        Integrated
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
}
