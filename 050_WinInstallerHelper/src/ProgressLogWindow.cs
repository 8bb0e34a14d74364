/*
 * A Windows Forms window that shows installation progress: every log call appends text to a
 * read-only multiline box, and SetProgress moves a 0–100 bar docked below it. All logging methods
 * end in LogActivityToConsole. LogEvent adds an optional timestamp and a newline, and the other
 * line-based methods add only the newline. The controls belong to the window's thread, so a worker
 * thread reaches them through ProgressLogWrapper, which marshals each call onto that thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinInstallerHelper
{
    /// <summary>
    /// Window that shows the installation progress: the log lines and a progress bar.
    /// </summary>
    public class ProgressLogWindow : Form, IProgressLog
    {
        private TextBox txtLog;
        private ProgressBar progressBar;


        /// <summary>
        /// Creates the window.
        /// </summary>
        public ProgressLogWindow()
        {
            txtLog = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, BackColor = Color.White };
            progressBar = new ProgressBar { Dock = DockStyle.Bottom, Minimum = 0, Maximum = 100 };
            Controls.Add(txtLog);
            Controls.Add(progressBar);
            Size = new Size(560, 360);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }


        /// <summary>
        /// Text of the log.
        /// </summary>
        public string LogText
        {
            get
            {
                return txtLog.Text;
            }
        }


        public void LogEvent(string message)
        {
            LogEvent(message, true);
        }


        public void LogEvent(string message, bool includeDateTime)
        {
            if (includeDateTime)
            {
                // With the timestamp, a message "Copying files" becomes "[2024-01-31 14:05:09]
                // Copying files" followed by a newline.
                message = DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss] ") + message;
            }
            LogActivityToConsole(message + Environment.NewLine);
        }


        public void LogEventToConsole(string message)
        {
            LogEvent(message, false);
        }


        /// <summary>
        /// Here this behaves the same as LogEventToConsole: no timestamp, but a trailing newline.
        /// </summary>
        public void LogActivityIndicator(string message)
        {
            LogEvent(message, false);
        }


        public void LogActivityToConsole(string message)
        {
            txtLog.AppendText(message);
        }


        public void SetProgress(int progress)
        {
            // The value is clamped because the ProgressBar rejects values outside
            // Minimum..Maximum. SetProgress(150) shows 100, and SetProgress(-5) shows 0.
            progressBar.Value = Math.Max(0, Math.Min(100, progress));
        }


        /// <summary>
        /// The wizard sends no notification: the user watches the window.
        /// </summary>
        public void SendNotificationEmail(bool doNotCompressAttachment)
        {
        }


        public void SendNotificationEmail(string message, bool doNotCompressAttachment)
        {
        }
    }
}
