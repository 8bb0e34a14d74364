using System;
using System.Windows.Forms;

namespace TORLEVEX
{
    /// <summary>
    /// Start of the Service Manager.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Opens the window, or with /webpath=&lt;folder&gt; /uninstall removes the web project's services without it.
        /// </summary>
        /// <param name="args">Command line arguments</param>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string error = MainForm.ParseArguments(args);
            if (error != null)
            {
                ControlsHelper.ShowMessage(error, ResHelper.GetString("Message_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (MainForm.UninstallServicesOnly)
            {
                MainForm.UninstallServices();
                return;
            }

            Application.Run(new MainForm());
        }
    }
}
