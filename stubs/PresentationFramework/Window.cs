// Stand-in for System.Windows.Window (WPF), which Mono does not have. The console path only loads the type (as the
// type of the bootstrapper's view field); no window is created there.
namespace System.Windows
{
    /// <summary>
    /// A top-level window.
    /// </summary>
    public class Window
    {
    }
}
