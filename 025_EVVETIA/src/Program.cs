/*
 * Opens the installation manager's main window only when the process runs with administrator
 * rights and the application config file yields settings. Otherwise it exits, either with an error
 * box or silently. Startup failures are reported in a message box, and unexpected ones are also
 * logged.
 */
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVVETIA
{
    static class Program
    {
        /// <summary>
        /// Windows call that reports whether the current process runs with administrator rights.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern bool IsUserAnAdmin();

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            if (IsUserAnAdmin())
            {
                // If the config has no keys, nothing runs and the method returns without any
                // message.
                try
                {
                    // Run application only if settings are readable
                    if (ConfigurationManager.AppSettings.HasKeys())
                    {
                        // File logging to log.txt under TempStorage.BasePath is turned on only
                        // when "debug" is the sole argument.
                        if (args.Length == 1 && args[0] == "debug")
                        {
                            Log.SetLogFile(TempStorage.BasePath, "log.txt");
                        }

                        CMS.DataEngine.CMSApplication.PreInit();
                        Application.EnableVisualStyles();
                        // Must be called before the first window is created, so it comes before
                        // Run.
                        Application.SetCompatibleTextRenderingDefault(false);
                        // Blocks until the Main form closes.
                        Application.Run(new Main());
                    }
                }
                // Catch corrupted XML cofig settings
                catch (ConfigurationErrorsException)
                {
                    MessageBox.Show("Failed to start Kentico Xperience Installation Manager due to corrupted application config file (EVVETIA.exe.config).", "Kentico Xperience Installation Manager", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    // Logged as critical, then the full exception text is shown after two line
                    // breaks.
                    Log.LogError("Failed to start Kentico Xperience Installation Manager due to an unexpected error.", ex, WinAppFoundation.EventTypeEnum.Critical);
                    MessageBox.Show(String.Format("Failed to start Kentico Xperience Installation Manager due to an unexpected error.{0}{0}{1}", Environment.NewLine, ex), "Kentico Xperience Installation Manager", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Re-run manager under administrator privileges!", "Kentico Xperience Installation Manager", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
