// Stand-in for the Azure Text Analytics service: starts TextAnalyticsServer until Enter is pressed.
using System;

namespace TextAnalyticsService
{
    internal static class Program
    {
        /// <summary>
        /// Arguments: URL to listen on (http://127.0.0.1:port/), key the service accepts.
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: TextAnalyticsService.exe http://127.0.0.1:<port>/ <key>");
                return 1;
            }

            using (var server = new TextAnalyticsServer(args[0], args[1]))
            {
                server.Start();
                Console.WriteLine("Text analytics service listening on " + args[0] + "; press Enter to stop.");
                Console.ReadLine();
            }

            return 0;
        }
    }
}
