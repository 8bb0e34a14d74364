using System;

using CMS;
using CMS.Core;
using CMS.DataEngine;
using CMS.EventLog;

[assembly: RegisterWrapper(typeof(IEventLogService), typeof(EventLogService))]

namespace CMS.EventLog
{
    /// <summary>
    /// Writes the events into the CMS_EventLog table.
    /// </summary>
    internal class EventLogService : IEventLogService
    {
        /// <summary>
        /// Logs an information event.
        /// </summary>
        public void LogInformation(string source, string eventCode, string eventDescription, int siteId)
        {
            LogEvent("I", source, eventCode, eventDescription, siteId);
        }


        /// <summary>
        /// Logs an error event.
        /// </summary>
        public void LogError(string source, string eventCode, string eventDescription, int siteId)
        {
            LogEvent("E", source, eventCode, eventDescription, siteId);
        }


        /// <summary>
        /// Logs an error event with the exception.
        /// </summary>
        public void LogException(string source, string eventCode, Exception exception, int siteId, string additionalMessage)
        {
            LogEvent("E", source, eventCode, (String.IsNullOrEmpty(additionalMessage) ? "" : additionalMessage + Environment.NewLine) + exception, siteId);
        }


        /// <summary>
        /// Logs an event of the type.
        /// </summary>
        public void LogEvent(string eventType, string source, string eventCode, string eventDescription, int siteId)
        {
            var parameters = new QueryDataParameters
            {
                { "@EventType", eventType },
                { "@Source", source },
                { "@EventCode", eventCode },
                { "@EventDescription", eventDescription },
                { "@SiteID", (siteId > 0) ? (object)siteId : null },
                { "@EventTime", DateTime.Now }
            };

            ConnectionHelper.ExecuteNonQuery("INSERT INTO CMS_EventLog (EventType, Source, EventCode, EventDescription, SiteID, EventTime) VALUES (@EventType, @Source, @EventCode, @EventDescription, @SiteID, @EventTime)", parameters);
        }
    }
}
