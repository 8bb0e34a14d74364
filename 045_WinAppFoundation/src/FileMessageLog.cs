using System;
using System.IO;

namespace WinAppFoundation
{
    /// <summary>
    /// Message log that also appends each message to a file.
    /// </summary>
    public class FileMessageLog : BaseMessageLog
    {
        #region "Properties"

        /// <summary>
        /// Full path of the log file.
        /// </summary>
        public string LogFilePath { get; private set; }


        /// <summary>
        /// Whether each line names the type of the event.
        /// </summary>
        public bool AddType { get; set; }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="innerLog">Log the messages are passed on to, or null</param>
        /// <param name="filePath">Folder of the log file</param>
        /// <param name="fileName">Name of the log file</param>
        public FileMessageLog(IMessageLog innerLog, string filePath, string fileName)
            : base(innerLog)
        {
            Directory.CreateDirectory(filePath);
            LogFilePath = Path.Combine(filePath, fileName);
        }

        #endregion


        #region "Protected methods"

        /// <summary>
        /// Appends the item to the log file as "[yyyy-MM-dd HH:mm:ss] [Type] message".
        /// </summary>
        /// <param name="item">Logged item</param>
        protected override void WriteItem(LogItem item)
        {
            string line = item.Time.ToString("[yyyy-MM-dd HH:mm:ss] ") + (AddType ? "[" + item.Type + "] " : String.Empty) + item.Message + AbstractResHelper.LINE_BREAK;
            lock (this)
            {
                File.AppendAllText(LogFilePath, line);
            }
        }

        #endregion
    }
}
