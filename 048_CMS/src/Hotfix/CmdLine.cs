using System;
using System.IO;

namespace Hotfix
{
    /// <summary>
    /// Parses the command line.
    /// </summary>
    public class CmdLine
    {
        #region "Variables"

        // Installer
        private HotfixInstaller install = null;

        private string virtualDir = null;

        #endregion


        #region "Public methods"
        
        /// <summary>
        /// Parses the command line.
        /// </summary>
        /// <param name="args">Command arguments</param>
        public void Run(string[] args, string pathToExe)
        {
            if (Parse(args))
            {
                // Installer files are read from a Files folder beside the executable, e.g. the
                // folder of Hotfix.exe plus "\Files".
                this.install = new HotfixInstaller(Path.GetDirectoryName(pathToExe) + "\\Files");
            }
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Parses the command line arguments.
        /// </summary>
        /// <param name="args">Command line arguments</param>
        private bool Parse(string[] args)
        {
            foreach (string cmd in args)
            {
                // Lower-casing makes the help switches case-insensitive, so "-H" and "/?" both
                // show help.
                switch (cmd.ToLower())
                {
                    case "help":
                    case "h":
                    case "-?":
                    case "-help":
                    case "-h":
                    case "/?":
                    case "/h":
                        PrintHelp();
                        // A help switch stops parsing at once. No installer is created, even if a
                        // path came before it.
                        return false;

                    default:
                        // Only the first non-help argument is kept as the path; later ones are
                        // ignored.
                        if (this.virtualDir == null)
                        {
                            this.virtualDir = cmd;
                        }
                        break;
                }
            }

            return true;
        }


        /// <summary>
        /// Prints the help.
        /// </summary>
        private void PrintHelp()
        {
            string[] tmpGuide =
            {
                "Hotfix.exe <path>",
                "",
                "Parameters: ",
                " <path>  Path to virtual directory"
            };

            foreach (string s in tmpGuide)
            {
                Console.WriteLine(s);
            }
        }

        #endregion
    }
}
