using System;
using System.Text;

namespace WinAppFoundation
{
    /// <summary>
    /// Helper methods for logging.
    /// </summary>
    public static class LogHelper
    {
        /// <summary>
        /// Returns the message of the exception with its type, stack trace and inner exceptions, for a log.
        /// </summary>
        /// <param name="ex">Exception</param>
        public static string GetExceptionLogMessage(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            for (Exception current = ex; current != null; current = current.InnerException)
            {
                if (current != ex)
                {
                    sb.Append(AbstractResHelper.LINE_BREAK + "Inner exception: ");
                }

                sb.Append(current.GetType().FullName + ": " + current.Message);
                if (!String.IsNullOrEmpty(current.StackTrace))
                {
                    sb.Append(AbstractResHelper.LINE_BREAK + current.StackTrace);
                }
            }

            return sb.ToString();
        }
    }
}
