/*
 * Provides one process-wide log: CurrentLog starts as a BaseMessageLog on first use, and
 * SetLogFile can wrap it once in a FileMessageLog that also records event types.
 */
using System;

using WinAppFoundation;

namespace EVVETIA
{
    public class Log
    {        
        private static IMessageLog mCurrentLog = null;

        private static bool fileSet = false;
        public static IMessageLog CurrentLog
        {
            get
            {
                return mCurrentLog ?? (mCurrentLog = new BaseMessageLog(null));
            }
            private set
            {
                mCurrentLog = value;
            }
        }

        public static void SetLogFile(string filePath, string fileName)
        {
            try
            {
                // fileSet is set only after the wrapper is built, so a failed attempt, whose
                // exception is swallowed, keeps the previous log and allows a later retry.
                if (!fileSet)
                {
                    CurrentLog = new FileMessageLog(CurrentLog, filePath, fileName) { AddType = true };
                    fileSet = true;
                }
            }
            catch
            {
            }
        }

        public static void LogEvent(string message, EventTypeEnum type = EventTypeEnum.Automation)
        {
            CurrentLog.LogEvent(message, type);
        }

        public static void LogError(string message, Exception ex = null, EventTypeEnum type = EventTypeEnum.Automation)
        {
            CurrentLog.LogError(message, ex, type);
        }
    }
}
