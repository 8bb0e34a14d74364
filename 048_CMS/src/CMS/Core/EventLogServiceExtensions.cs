namespace CMS.Core
{
    /// <summary>
    /// Extension methods of <see cref="IEventLogService"/>.
    /// </summary>
    public static class EventLogServiceExtensions
    {
        /// <summary>
        /// Logs the event with no site.
        /// </summary>
        /// <param name="eventLog">Event log</param>
        /// <param name="eventType">Event type: "I" information, "W" warning, "E" error</param>
        /// <param name="source">Source of the event</param>
        /// <param name="eventCode">Event code</param>
        /// <param name="eventDescription">Event description</param>
        public static void LogEvent(this IEventLogService eventLog, string eventType, string source, string eventCode, string eventDescription)
        {
            eventLog.LogEvent(eventType, source, eventCode, eventDescription, 0);
        }
    }
}
