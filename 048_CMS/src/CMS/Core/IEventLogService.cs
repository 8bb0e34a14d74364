using System;

namespace CMS.Core
{
    /// <summary>
    /// Writes the events of the application into the event log.
    /// </summary>
    public interface IEventLogService
    {
        /// <summary>
        /// Logs an information event.
        /// </summary>
        /// <param name="source">Source of the event</param>
        /// <param name="eventCode">Event code</param>
        /// <param name="eventDescription">Description</param>
        /// <param name="siteId">ID of the site</param>
        void LogInformation(string source, string eventCode, string eventDescription, int siteId);


        /// <summary>
        /// Logs an error event.
        /// </summary>
        /// <param name="source">Source of the event</param>
        /// <param name="eventCode">Event code</param>
        /// <param name="eventDescription">Description</param>
        /// <param name="siteId">ID of the site</param>
        void LogError(string source, string eventCode, string eventDescription, int siteId);


        /// <summary>
        /// Logs an error event with the exception.
        /// </summary>
        /// <param name="source">Source of the event</param>
        /// <param name="eventCode">Event code</param>
        /// <param name="exception">Exception</param>
        /// <param name="siteId">ID of the site</param>
        /// <param name="additionalMessage">Text put before the exception (can be null)</param>
        void LogException(string source, string eventCode, Exception exception, int siteId, string additionalMessage);


        /// <summary>
        /// Logs an event of the type.
        /// </summary>
        /// <param name="eventType">Event type: E (error), W (warning) or I (information)</param>
        /// <param name="source">Source of the event</param>
        /// <param name="eventCode">Event code</param>
        /// <param name="eventDescription">Description</param>
        /// <param name="siteId">ID of the site (0 for none)</param>
        void LogEvent(string eventType, string source, string eventCode, string eventDescription, int siteId);
    }
}
