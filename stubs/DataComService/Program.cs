// Stand-in for the company and contact data web API: starts DataComServer until Enter is pressed.
using System;

namespace DataComService
{
    internal static class Program
    {
        /// <summary>
        /// Arguments: URL to listen on (http://127.0.0.1:port/rest/), data folder (default: the Data folder beside the program).
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: DataComService.exe http://127.0.0.1:<port>/rest/ [<data folder>]");
                return 1;
            }

            string dataFolder = (args.Length > 1) ? args[1] : System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            using (var server = new DataComServer(args[0], dataFolder))
            {
                server.Start();
                Console.WriteLine("Company data service listening on " + args[0] + "; press Enter to stop.");
                Console.ReadLine();
            }

            return 0;
        }
    }
}
