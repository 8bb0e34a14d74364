using System;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Start of the installer: with arguments the command line (help, -s settings file, -g file
    /// hashes), else the wizard.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                new CmdLine().Run(args);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
