using System;
using System.Linq;
using System.Text;

namespace ADImport
{
    /// <summary>
    /// Logging logic.
    /// </summary>
    public class ConsoleLogger : ILogger
    {
        private static StringBuilder mLog;


        /// <summary>
        /// Log.
        /// </summary>
        private StringBuilder Log
        {
            get
            {
                return mLog ?? (mLog = new StringBuilder());
            }
        }

        /// <summary>
        /// Appends text to log.
        /// </summary>
        /// <param name="text">Text for log</param>
        public void AddLog(string text)
        {
            Log.Append(DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss] ") + text + WinAppFoundation.AbstractResHelper.LINE_BREAK);

            Console.WriteLine(text);
        }

        /// <summary>
        /// Gets log.
        /// </summary>
        /// <returns>Log.</returns>
        public string GetLog()
        {
            return Log.ToString();
        }
    }
}
