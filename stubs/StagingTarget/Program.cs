// Stand-in for the staging service of a target server: starts StagingTargetServer until Enter is pressed, or until it is
// stopped where its input is closed (started in the background).
using System;
using System.Threading;

namespace StagingTarget
{
    internal static class Program
    {
        /// <summary>
        /// Arguments: URL to listen on (http://127.0.0.1:port/), user name, password, optional log file of the received tasks.
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("Usage: StagingTarget.exe http://127.0.0.1:<port>/ <user name> <password> [<log file>]");
                return 1;
            }

            using (var server = new StagingTargetServer(args[0], args[1], args[2], (args.Length > 3) ? args[3] : null))
            {
                server.Start();
                Console.WriteLine("Staging target listening on " + args[0] + "; press Enter to stop.");
                if (Console.ReadLine() == null)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
            }

            return 0;
        }
    }
}
