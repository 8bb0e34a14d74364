using System;

using CMS.Core;

namespace CMS.EventLog
{
    /// <summary>
    /// Writes into the event log of the application.
    /// </summary>
    public static class EventLogProvider
    {
        /// <summary>
        /// Logs the exception as an error.
        /// </summary>
        /// <param name="source">Source of the event</param>
        /// <param name="eventCode">Event code</param>
        /// <param name="exception">Exception</param>
        public static void LogException(string source, string eventCode, Exception exception)
        {
            Service.Resolve<IEventLogService>().LogException(source, eventCode, exception, 0, null);
        }


        /// <summary>
        /// Logs the information.
        /// </summary>
        /// <param name="source">Source of the event</param>
        /// <param name="eventCode">Event code</param>
        /// <param name="eventDescription">Event description</param>
        public static void LogInformation(string source, string eventCode, string eventDescription)
        {
            Service.Resolve<IEventLogService>().LogInformation(source, eventCode, eventDescription, 0);
        }
    }
}
