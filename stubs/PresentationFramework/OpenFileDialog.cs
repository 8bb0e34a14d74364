// Stand-in for Microsoft.Win32.OpenFileDialog (WPF), which Mono does not have. The custom installation step keeps
// its profile loading dialog in a field of this type; no dialog is shown here.
namespace Microsoft.Win32
{
    /// <summary>
    /// The dialog that asks for a file to open.
    /// </summary>
    public class OpenFileDialog
    {
    }
}
