using System;
using System.Runtime.InteropServices;

namespace Installer
{
    /// <summary>
    /// Attaches the process to the console of another process, so that a windowed program can write to the console it was started from.
    /// </summary>
    public static class ConsoleHelper
    {
        /// <summary>
        /// Process ID that stands for the parent process.
        /// </summary>
        private const int ATTACH_PARENT_PROCESS = -1;


        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool AttachConsole(int processId);


        [DllImport("kernel32.dll", SetLastError = true, EntryPoint = "FreeConsole")]
        private static extern bool FreeConsoleNative();


        /// <summary>
        /// Attaches to the console of the process (-1 for the parent process). Elsewhere than on Windows the process already writes to its console.
        /// </summary>
        /// <param name="processId">Process ID</param>
        public static bool AttachToConsole(int processId)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return true;
            }

            return AttachConsole(processId) || AttachConsole(ATTACH_PARENT_PROCESS);
        }


        /// <summary>
        /// Detaches from the console.
        /// </summary>
        public static void FreeConsole()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                FreeConsoleNative();
            }
        }
    }
}
