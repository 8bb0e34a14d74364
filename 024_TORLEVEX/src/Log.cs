using System.Diagnostics;

namespace TORLEVEX
{
    /// <summary>
    /// Service manager logs.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Name of the event source (event log channel)
        /// </summary>
        public const string LOG_SOURCE = "Kentico Teldato Service Manager";


        private static EventLog mEventLog;


        /// <summary>
        /// Service manager event log which should be used for all logging.
        /// </summary>
        public static EventLog EventLog
        {
            get
            {
                // The log is created on first access and then reused. The source must be
                // registered before an EventLog can write under it.
                if (mEventLog == null)
                {
                    // Create a log source if it does not exist yet
                    if (!EventLog.SourceExists(LOG_SOURCE))
                    {
                        // The source is registered under the Application log, the same log the
                        // EventLog below is opened on.
                        EventLog.CreateEventSource(LOG_SOURCE, "Application");
                    }

                    // Create the event log
                    mEventLog = new EventLog("Application", ".", LOG_SOURCE);
                }

                return mEventLog;
            }
        }


        /// <summary>
        /// Logs the given exception to the event log.
        /// </summary>
        /// <param name="ex">Exception to log</param>
        public static void LogException(System.Exception ex)
        {
            // Every failure is swallowed, including one thrown while the EventLog getter registers
            // the source, so logging never throws into its caller.
            try
            {
                EventLog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
            }
            catch
            {
            }
        }
    }
}
