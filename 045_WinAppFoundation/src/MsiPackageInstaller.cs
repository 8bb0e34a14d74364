using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace WinAppFoundation
{
    /// <summary>
    /// Installs a Windows Installer package silently through msi.dll and reports its messages as events.
    /// </summary>
    public class MsiPackageInstaller
    {
        #region "Constants"

        /// <summary>
        /// Results that mean the package is installed.
        /// </summary>
        public static readonly IReadOnlyCollection<MsiErrorEnum> SUCCESS_CODES = new[] { MsiErrorEnum.Success, MsiErrorEnum.SuccessRebootInitiated, MsiErrorEnum.SuccessRebootRequired };

        // Message types of the external UI handler (the high byte of the message type)
        private const uint INSTALLMESSAGE_FATALEXIT = 0x00000000;
        private const uint INSTALLMESSAGE_ERROR = 0x01000000;
        private const uint INSTALLMESSAGE_FILESINUSE = 0x05000000;
        private const uint INSTALLMESSAGE_OUTOFDISKSPACE = 0x07000000;
        private const uint INSTALLMESSAGE_TERMINATE = 0x0A000000;
        private const uint INSTALLLOGMODE_ALL = 0x01000000 | 0x00000000 | 0x02000000 | 0x05000000 | 0x07000000 | 0x0A000000;
        private const int INSTALLUILEVEL_NONE = 2;

        #endregion


        #region "Events"

        /// <summary>
        /// Handler of a message of the installation.
        /// </summary>
        /// <param name="message">Message</param>
        public delegate void MsiMessageEvent(string message);


        /// <summary>
        /// Handler of an exception raised during the installation.
        /// </summary>
        /// <param name="ex">Exception</param>
        public delegate void UnhandledExceptionEvent(Exception ex);


        /// <summary>Fired on an error message.</summary>
        public event MsiMessageEvent OnError;

        /// <summary>Fired when the installation ends on a fatal error.</summary>
        public event MsiMessageEvent OnFatalExit;

        /// <summary>Fired when files to replace are in use.</summary>
        public event MsiMessageEvent OnFileInUse;

        /// <summary>Fired when the disk is full.</summary>
        public event MsiMessageEvent OnOutOfDiskSpace;

        /// <summary>Fired when the installation is terminated.</summary>
        public event MsiMessageEvent OnTerminate;

        /// <summary>Fired when the installation raises an exception.</summary>
        public event UnhandledExceptionEvent OnUnhandledException;

        #endregion


        #region "Native methods"

        private delegate int InstallUIHandler(IntPtr context, uint messageType, [MarshalAs(UnmanagedType.LPWStr)] string message);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern InstallUIHandler MsiSetExternalUI(InstallUIHandler handler, uint messageFilter, IntPtr context);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiSetInternalUI(int uiLevel, IntPtr window);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiInstallProduct(string packagePath, string commandLine);

        #endregion


        #region "Properties"

        /// <summary>
        /// Log, or null.
        /// </summary>
        private IMessageLog MessageLog { get; set; }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="log">Log, or null</param>
        public MsiPackageInstaller(IMessageLog log)
        {
            MessageLog = log;
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Installs the package with the property arguments ("NAME=value ...") without UI.
        /// </summary>
        /// <param name="packagePath">Path of the .msi file</param>
        /// <param name="arguments">Properties for the installation</param>
        /// <returns>Result of the installation; <see cref="MsiErrorEnum.Failure"/> when an exception is raised</returns>
        public MsiErrorEnum InstallMsi(string packagePath, string arguments)
        {
            InstallUIHandler handler = HandleMessage;
            try
            {
                MsiSetInternalUI(INSTALLUILEVEL_NONE, IntPtr.Zero);
                InstallUIHandler previous = MsiSetExternalUI(handler, INSTALLLOGMODE_ALL, IntPtr.Zero);
                try
                {
                    return (MsiErrorEnum)MsiInstallProduct(packagePath, arguments);
                }
                finally
                {
                    MsiSetExternalUI(previous, 0, IntPtr.Zero);
                    GC.KeepAlive(handler);
                }
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException || ex is SEHException)
            {
                MessageLog?.LogError("The package '" + packagePath + "' could not be installed.", ex);
                OnUnhandledException?.Invoke(ex);
                return MsiErrorEnum.Failure;
            }
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Passes a message of the installation to its event.
        /// </summary>
        private int HandleMessage(IntPtr context, uint messageType, string message)
        {
            MsiMessageEvent handler = null;
            switch (messageType & 0xFF000000)
            {
                case INSTALLMESSAGE_FATALEXIT:
                    handler = OnFatalExit;
                    break;

                case INSTALLMESSAGE_ERROR:
                    handler = OnError;
                    break;

                case INSTALLMESSAGE_FILESINUSE:
                    handler = OnFileInUse;
                    break;

                case INSTALLMESSAGE_OUTOFDISKSPACE:
                    handler = OnOutOfDiskSpace;
                    break;

                case INSTALLMESSAGE_TERMINATE:
                    handler = OnTerminate;
                    break;
            }

            handler?.Invoke(message);

            // 0 lets the installer handle the message itself
            return 0;
        }

        #endregion
    }
}
