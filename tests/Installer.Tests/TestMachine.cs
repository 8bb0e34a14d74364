using System;
using System.IO;
using System.Reflection;

using Microsoft.Win32;

using NUnit.Framework;

using WPFInstaller;

namespace Installer.Tests
{
    /// <summary>
    /// A machine for the installer under Mono: a temporary folder with the program files (a web project that defines a
    /// service), the IIS stand-in's configuration with a default web site, IIS marked as installed in Mono's registry, the
    /// service control stand-in on the PATH, and the WPF stand-in loaded the way examples/BurnHost loads it.
    /// </summary>
    [SetUpFixture]
    public class TestMachine
    {
        public static string Root { get; private set; }

        public static string ProgramFiles => Path.Combine(Root, "programfiles");

        public static string IISConfig => Path.Combine(Root, "iis", "applicationHost.config");

        public static string ServicesDir => Path.Combine(Root, "services");


        [OneTimeSetUp]
        public void CreateMachine()
        {
            Root = Path.Combine(Path.GetTempPath(), "InstallerTests_" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            Environment.SetEnvironmentVariable("IIS_CONFIG_DIR", Path.Combine(Root, "iis"));
            Environment.SetEnvironmentVariable("SC_STATE_DIR", ServicesDir);
            string stubs = Path.GetFullPath(Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "..", "..", "stubs", "ServiceControl"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                string path = Path.Combine(Path.GetDirectoryName(typeof(TestMachine).Assembly.Location), "PresentationFramework.dll");
                return args.Name.StartsWith("PresentationFramework,") ? Assembly.LoadFile(path) : null;
            };

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\InetStp"))
            {
                key.SetValue("MajorVersion", 10);
                key.SetValue("MinorVersion", 0);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\InetStp\Components"))
            {
                key.SetValue("ASPNET", 1);
                key.SetValue("StaticContent", 1);
            }

            Directory.CreateDirectory(Path.Combine(ProgramFiles, "CMS"));
            File.WriteAllText(Path.Combine(ProgramFiles, "CMS", "web.config"), "<configuration><appSettings><add key=\"CMSApplicationName\" value=\"Site1\" /></appSettings><connectionStrings /></configuration>");
            File.WriteAllText(Path.Combine(ProgramFiles, "CMS", "Default.aspx"), "<%@ Page Language=\"C#\" %>");
            Directory.CreateDirectory(Path.Combine(ProgramFiles, "CMS", "App_Data", "CMSModules", "WinServices"));
            File.WriteAllText(Path.Combine(ProgramFiles, "CMS", "App_Data", "CMSModules", "WinServices", "services.xml"),
                "<Services><Service><assemblyname>Scheduler.exe</assemblyname><name>Scheduler{0}</name></Service></Services>");
            Directory.CreateDirectory(Path.Combine(Root, "iis"));
            Directory.CreateDirectory(Path.Combine(Root, "wwwroot"));
            File.WriteAllText(IISConfig, "<configuration><system.applicationHost><applicationPools><add name=\"DefaultAppPool\" /></applicationPools><sites>"
                + "<site name=\"Default Web Site\" id=\"1\"><application path=\"/\"><virtualDirectory path=\"/\" physicalPath=\"" + Path.Combine(Root, "wwwroot") + "\" /></application>"
                + "<bindings><binding protocol=\"http\" bindingInformation=\"*:80:\" /></bindings></site></sites></system.applicationHost></configuration>");
        }


        [OneTimeTearDown]
        public void RemoveMachine()
        {
            Directory.Delete(Root, true);
        }


        /// <summary>
        /// Writes a profile file with the given sections and returns its path.
        /// </summary>
        public static string WriteProfile(string name, string sections)
        {
            string path = Path.Combine(Root, name + ".xml");
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><InstallationProfile>" + sections + "</InstallationProfile>");
            return path;
        }


        /// <summary>
        /// Runs the bootstrapper application with the command line as the Burn engine would, and returns what it printed.
        /// </summary>
        public static string RunBootStrapper(params string[] args)
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                new BootStrapper().Run(args);
            }
            finally
            {
                Console.SetOut(console);
            }

            return output.ToString();
        }
    }
}
