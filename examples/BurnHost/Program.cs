using System;
using System.IO;
using System.Reflection;

using WPFInstaller;

namespace BurnHost
{
    /// <summary>
    /// Stands in for the WiX Burn engine on the console path: Burn creates the bootstrapper application and hands it the
    /// command line; without an engine the application runs the silent install or uninstall itself.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the bootstrapper application with the command line ("-s profile.xml", "-u" or "/?").
        /// </summary>
        public static int Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;
            return Run(args);
        }


        private static int Run(string[] args)
        {
            new BootStrapper().Run(args);
            return Environment.ExitCode;
        }


        /// <summary>
        /// Loads the stand-in of a WPF assembly that the runtime does not have (Mono), from the program's folder.
        /// </summary>
        private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, new AssemblyName(args.Name).Name + ".dll");
            return (args.Name.StartsWith("PresentationFramework,") && File.Exists(path)) ? Assembly.LoadFile(path) : null;
        }
    }
}
