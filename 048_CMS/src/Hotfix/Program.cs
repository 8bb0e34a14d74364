using System;

namespace Hotfix
{
    /// <summary>
    /// Starts the hotfix tool.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Runs the command line with the path of the executable and returns its exit code.
        /// </summary>
        /// <param name="args">Command line arguments</param>
        [STAThread]
        private static int Main(string[] args)
        {
            return new CmdLine().Run(args, typeof(Program).Assembly.Location);
        }
    }
}
