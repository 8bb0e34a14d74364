using System;
using System.Collections.ObjectModel;

namespace WinAppFoundation
{
    /// <summary>
    /// Message log keeping the messages in memory. A log given to the constructor receives every message too,
    /// and then holds the <see cref="LogMessages"/>.
    /// </summary>
    public class BaseMessageLog : IMessageLog
    {
        #region "Variables"

        private readonly ObservableCollection<LogItem> mLogMessages = new ObservableCollection<LogItem>();

        #endregion


        #region "Properties"

        /// <summary>
        /// Log the messages are passed on to, or null.
        /// </summary>
        protected IMessageLog InnerLog { get; private set; }


        /// <inheritdoc />
        public ObservableCollection<LogItem> LogMessages
        {
            get
            {
                return (InnerLog != null) ? InnerLog.LogMessages : mLogMessages;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="innerLog">Log the messages are passed on to, or null</param>
        public BaseMessageLog(IMessageLog innerLog)
        {
            InnerLog = innerLog;
        }

        #endregion


        #region "Public methods"

        /// <inheritdoc />
        public void LogEvent(string message, EventTypeEnum type = EventTypeEnum.Information)
        {
            LogItem item = new LogItem { Message = message, Type = type, Time = DateTime.Now };
            if (InnerLog != null)
            {
                InnerLog.LogEvent(message, type);
            }
            else
            {
                lock (mLogMessages)
                {
                    mLogMessages.Add(item);
                }
            }

            WriteItem(item);
        }


        /// <inheritdoc />
        public void LogError(string message, Exception ex, EventTypeEnum type = EventTypeEnum.Error)
        {
            if (ex != null)
            {
                message = String.IsNullOrEmpty(message) ? LogHelper.GetExceptionLogMessage(ex) : message + AbstractResHelper.LINE_BREAK + LogHelper.GetExceptionLogMessage(ex);
            }

            LogEvent(message, type);
        }

        #endregion


        #region "Protected methods"

        /// <summary>
        /// Writes a logged item to the log's own store. Does nothing here.
        /// </summary>
        /// <param name="item">Logged item</param>
        protected virtual void WriteItem(LogItem item)
        {
        }

        #endregion
    }
}
