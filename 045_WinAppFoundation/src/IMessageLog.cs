using System;
using System.Collections.ObjectModel;

namespace WinAppFoundation
{
    /// <summary>
    /// Log of the messages of an application.
    /// </summary>
    public interface IMessageLog
    {
        /// <summary>
        /// Messages logged so far.
        /// </summary>
        ObservableCollection<LogItem> LogMessages { get; }


        /// <summary>
        /// Logs an event.
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="type">Type of the event</param>
        void LogEvent(string message, EventTypeEnum type = EventTypeEnum.Information);


        /// <summary>
        /// Logs an error with its exception.
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="ex">Exception, may be null</param>
        /// <param name="type">Type of the event</param>
        void LogError(string message, Exception ex, EventTypeEnum type = EventTypeEnum.Error);
    }
}
