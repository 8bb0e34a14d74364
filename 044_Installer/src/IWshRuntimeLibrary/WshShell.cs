using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// Windows Script Host shell (COM coclass interface of WScript.Shell).
    /// </summary>
    [ComImport]
    [Guid("41904400-BE18-11D3-A28B-00104BD35090")]
    [TypeIdentifier()]
    public interface WshShell
    {
        /// <summary>
        /// Opens or creates the shortcut at the given path.
        /// </summary>
        /// <param name="PathLink">Path of the .lnk file</param>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateShortcut(string PathLink);
    }
}
