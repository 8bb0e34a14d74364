// Stand-in for the Azure Computer Vision service: starts ComputerVisionServer until Enter is pressed.
using System;

namespace ComputerVisionService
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
                Console.Error.WriteLine("Usage: ComputerVisionService.exe http://127.0.0.1:<port>/ <key>");
                return 1;
            }

            using (var server = new ComputerVisionServer(args[0], args[1]))
            {
                server.Start();
                Console.WriteLine("Computer vision service listening on " + args[0] + "; press Enter to stop.");
                Console.ReadLine();
            }

            return 0;
        }
    }
}
