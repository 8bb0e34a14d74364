// Stand-in for System.Windows.Application (WPF), which Mono does not have. A console run has no WPF application, so
// Current is null, as it is for a bootstrapper application that the Burn engine hosts before it shows a window.
namespace System.Windows
{
    /// <summary>
    /// The WPF application of the process.
    /// </summary>
    public class Application
    {
        /// <summary>
        /// The application of the process; none in a console run.
        /// </summary>
        public static Application Current => null;


        /// <summary>
        /// Ends the application with the exit code.
        /// </summary>
        public void Shutdown(int exitCode)
        {
            Environment.Exit(exitCode);
        }
    }
}
