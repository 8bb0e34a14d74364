using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

// The Burn engine creates this class as the bootstrapper application.
[assembly: BootstrapperApplication(typeof(WPFInstaller.BootStrapper))]
