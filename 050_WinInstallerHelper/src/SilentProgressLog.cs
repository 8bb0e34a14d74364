/*
 * Logs installation progress to the console and, when file logging is on, to a text file. The file
 * is opened once, on the first write, and overwritten. Every line-based method goes through
 * WriteToLog, which appends the message and a newline as ASCII bytes, flushes, and then decides in
 * its finally block whether the console also gets the line. LogActivityToConsole writes fragments
 * straight to the console. SendNotificationEmail mails the log from the same location WriteToLog
 * used. Errors when creating the folder, opening or writing the file, or sending mail are caught
 * and ignored.
 */
using System;
using System.IO;

namespace WinInstallerHelper
{
    /// <summary>
    /// Logging progress to console and to file during silent installation/uninstallation
    /// </summary>
    public class SilentProgressLog : IProgressLog
    {
        public bool LogToFile
        {
            get { return mLogToFile; }
        }

        public bool LogToConsole
        {
            get { return mLogToConsole; }
        }

        public string LogFileName
        {
            get { return mLogFileName; }
        }

        /// <summary>
        /// Ends in a backslash unless no setup folder was given. Relative log file names are placed
        /// in this folder.
        /// </summary>
        public string SetupFolder
        {
            get { return mSetupFolder; }
        }
        /* logging */
        private bool mLogToFile;
        private string mLogFileName;
        private bool mLogToConsole;
        private string mSetupFolder;
        
        /* email notification */
        private bool mNofiticationEnabled;
        private string mFrom;
        private string mTo;
        private string mSubject;
        private string mServer;
        private string mUsername;
        private string mPassword;
        private bool mUseSSL;

        /// <summary>
        /// The constructor always overwrites this default. The value is passed on to EmailSender
        /// with each mail.
        /// </summary>
        private bool mAttachLogFile = true;

        /// <summary>
        /// ASCII gives one byte per character and turns non-ASCII characters into '?'. WriteToLog
        /// depends on the byte count being equal to message.Length.
        /// </summary>
        private System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();

        public SilentProgressLog(
            bool log, string logFile, string setupFolder, 
            bool showProgress, 
            bool notificationEnabled, string from, string to, string subject, string server, string username, string password, bool useSSL, bool attachLogFile
            )
        {
            mLogToFile = log;
            mLogFileName = logFile;

            mLogToConsole = showProgress;

            if (setupFolder == null)
            {
                mSetupFolder = "";
            }
            else
            {
                // Leaves exactly one trailing backslash: C:\Setup and C:\Setup\\ both become
                // C:\Setup\. A null folder adds no prefix, so a relative log name resolves against
                // the current directory.
                mSetupFolder = setupFolder.TrimEnd('\\') + "\\";
            }

            mNofiticationEnabled = notificationEnabled;
            mFrom = from;
            mTo = to;
            mSubject = subject;
            mServer = server;
            mUsername = username;
            mPassword = password;
            mUseSSL = useSSL;
            mAttachLogFile = attachLogFile;
        }

        public void LogEvent(string message)
        {
            LogEvent(message, true);
        }

        public void LogEvent(string message, bool includeDateTime)
        {
            if (includeDateTime)
            {
                message = DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss] ") + message;
            }
            // Timestamped events go to the console only when showProgress was true. The file gets
            // them whenever file logging is on.
            WriteToLog(message, LogToConsole, false);
        }

        /// <summary>
        /// Write a message with a trailing newline character to the console and the log file.
        /// </summary>
        public void LogEventToConsole(string message)
        {
            // Console output here ignores the showProgress setting.
            WriteToLog(message, true, false);
        }

        /// <summary>
        /// Write a message with a trailing newline character to the log file.
        /// </summary>
        public void LogActivityIndicator(string message)
        {
            // Goes to the file only. The console still gets the line when LogFileName is null or
            // empty, through the finally block in WriteToLog.
            WriteToLog(message, false, true);
        }

        /// <summary>
        /// Write a message without a trailing newline character.
        /// </summary>
        public void LogActivityToConsole(string message)
        {
            // Skips WriteToLog, so these fragments never reach the log file.
            if (LogToConsole)
            {
                Console.Write(message);
            }
        }

        public void SetProgress(int progress)
        {
        }

        /// <summary>
        /// Stays null if the file could not be opened, and later writes then skip the file.
        /// </summary>
        private System.IO.FileStream OutuptFile;
        /// <summary>
        /// Guards the one-time open. It is set before the attempt, so a failed open is never
        /// retried.
        /// </summary>
        bool LogFileCreated = false;
        /// <summary>
        /// Write message to console and/or log file
        /// </summary>
        /// <param name="message">Messages to be logged</param>
        /// <param name="writeToConsole">flag if message should be writtent to console</param>
        /// <param name="activity">flag if message should be visualized as activity</param>
        private void WriteToLog(string message, bool writeToConsole, bool activity)
        {
            try
            {
                if (LogToFile == true)
                {
                    if (LogFileCreated == false)
                    {
                        LogFileCreated = true;

                        String FilePath;
                        // A relative name lies in SetupFolder: install.log with SetupFolder
                        // C:\Setup\ gives C:\Setup\install.log.
                        if (!Path.IsPathRooted(LogFileName))
                        {
                            FilePath = SetupFolder + LogFileName;
                        }
                        else
                        {
                            FilePath = LogFileName;
                        }

                        string fullPath = System.IO.Path.GetFullPath(FilePath);

                        string folderPath = fullPath;
                        if (!String.IsNullOrEmpty(fullPath))
                        {
                            // Cuts the file name off the end to get the folder. For example,
                            // C:\Setup\Logs\install.log gives C:\Setup\Logs\, which is created if
                            // it is missing.
                            folderPath = fullPath.Remove(fullPath.Length - System.IO.Path.GetFileName(fullPath).Length);
                        }

                        if (!System.IO.Directory.Exists(folderPath))
                        {
                            System.IO.Directory.CreateDirectory(folderPath);
                        }
                        if (System.IO.Directory.Exists(folderPath))
                        {
                            try
                            {
                                // overwrite each time we open the file
                                OutuptFile = new System.IO.FileStream(fullPath, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
                            }
                            catch { }
                        }
                    }
                    // Each line is flushed as soon as it is written, so readers sharing the file
                    // (it is opened with ReadWrite sharing) see it at once. Writing message.Length
                    // bytes covers the whole line only because ASCII uses one byte per character.
                    if (OutuptFile != null)
                    {
                        /* Add new line */
                        message += Environment.NewLine;
                        /* Write to file */
                        OutuptFile.Write(enc.GetBytes(message), 0, message.Length);
                        /* Flush stream */
                        OutuptFile.Flush();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // This runs even after a write error. The line is printed when the caller asked
                // for console output or when no log file name is set, with the newline added for
                // the file trimmed off.
                if (writeToConsole || string.IsNullOrEmpty(LogFileName))
                {
                    Console.WriteLine(message.Trim());
                }
            }
        }

        /// <summary>
        /// Send notification email with attached logfile
        /// </summary>
        public void SendNotificationEmail(bool doNotCompressAttachment)
        {
            SendNotificationEmail(null, doNotCompressAttachment);
        }

        /// <summary>
        /// Send notification email with attached logfile
        /// </summary>
        public void SendNotificationEmail(string message, bool doNotCompressAttachment)
        {
            if (mNofiticationEnabled && !String.IsNullOrEmpty(mTo))
            {
                // Recipients are separated by semicolons, and empty entries are dropped:
                // "one;;two;" gives two recipients.
                string[] EmailRecipients = mTo.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (EmailRecipients.Length > 0)
                {
                    // The log is attached from where WriteToLog puts it: a relative name lies in SetupFolder.
                    string logFile = Path.IsPathRooted(LogFileName) ? LogFileName : SetupFolder + LogFileName;
                    // One mail is sent per recipient. A failure for one recipient is swallowed and
                    // the next is still tried.
                    foreach (string To in EmailRecipients)
                    {
                        try
                        {
                            EmailSender.Send(mFrom, To, mSubject, logFile, mServer, mUsername, mPassword, null, mUseSSL, message, doNotCompressAttachment, mAttachLogFile);
                        } catch
                        {
                        }
                    }
                }
            }
        }
    }
}
