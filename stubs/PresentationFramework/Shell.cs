// Stand-in for System.Windows.Shell.TaskbarItemProgressState (WPF), which Mono does not have. The installer's window
// view model keeps the taskbar progress state in it; no taskbar button is shown here.
namespace System.Windows.Shell
{
    /// <summary>
    /// State of the progress shown on the window's taskbar button.
    /// </summary>
    public enum TaskbarItemProgressState
    {
        None = 0,

        Normal = 2,

        Error = 3
    }
}
