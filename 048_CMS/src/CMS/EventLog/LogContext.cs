using System.Diagnostics;

namespace CMS.EventLog
{
    /// <summary>
    /// Log of a running operation.
    /// </summary>
    public static class LogContext
    {
        /// <summary>
        /// Writes the line to the log of the operation.
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="logCode">Code of the operation</param>
        public static void AppendLine(string text, string logCode)
        {
            Trace.WriteLine(text, logCode);
        }
    }
}
