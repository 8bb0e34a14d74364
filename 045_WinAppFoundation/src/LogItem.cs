using System;

namespace WinAppFoundation
{
    /// <summary>
    /// One logged message.
    /// </summary>
    public class LogItem
    {
        /// <summary>
        /// Text of the message.
        /// </summary>
        public string Message { get; set; }


        /// <summary>
        /// Type of the event.
        /// </summary>
        public EventTypeEnum Type { get; set; }


        /// <summary>
        /// Time of the event.
        /// </summary>
        public DateTime Time { get; set; }
    }
}
