using System;

using CMS.EventLog;

using WinAppFoundation;

namespace Installer
{
    /// <summary>
    /// Installer for instance-specific diagnostics.
    /// </summary>
    public class DiagnosticsInstaller
    {
        /// <summary>
        /// Informational messages log.
        /// </summary>
        protected IMessageLog MessageLog
        {
            // Set once in the constructor, which rejects null, so LogEvent can call it without a
            // null check.
            get;
            set;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="log">Message log.</param>
        public DiagnosticsInstaller(IMessageLog log)
        {
            if (log == null)
            {
                throw new ArgumentNullException(nameof(log));
            }

            MessageLog = log;
        }

        /// <summary>
        /// Installs or uninstalls the event log sources if applicable. Only performs the action when the sources are not installed/uninstalled yet.
        /// </summary>
        /// <param name="install">Indicates if event log sources should be installed or uninstalled.</param>
        /// <param name="webConfigFilePath">Physical path to web.config</param>
        public void HandleEventLogSources(bool install, string webConfigFilePath)
        {
            // The registration state is read once, before acting, so a repeated call with the same
            // flag does nothing and logs nothing.
            bool sourceRegistered = EventLogSourceHelper.IsInstanceRegistered(webConfigFilePath);
            if (install)
            {
                if (!sourceRegistered)
                {
                    LogEvent(ResHelper.GetString("installer.registeringeventlog"));
                    // Both log messages frame the call, so a failed registration leaves only the
                    // first message in the log.
                    EventLogSourceHelper.RegisterInstance(webConfigFilePath);
                    LogEvent(ResHelper.GetString("installer.eventlogregistered"));
                }
            }
            else if (sourceRegistered)
            {
                LogEvent(ResHelper.GetString("installer.unregisteringeventlog"));
                // Uninstall is skipped entirely, without logging, when no source is registered for
                // this web.config.
                EventLogSourceHelper.UnregisterInstance(webConfigFilePath);
                LogEvent(ResHelper.GetString("installer.eventlogunregistered"));
            }
        }


        /// <summary>
        /// Logs an event using IMessageLog.LogEvent method using default info event type.
        /// </summary>
        /// <param name="message">Event message</param>
        private void LogEvent(string message, WinAppFoundation.EventTypeEnum eventType = WinAppFoundation.EventTypeEnum.Info)
        {
            MessageLog.LogEvent(message, eventType);
        }
    }
}
