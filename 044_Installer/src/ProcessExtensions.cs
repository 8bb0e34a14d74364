using System;
using System.Diagnostics;
using System.IO;
using System.Management;

namespace Installer
{
    /// <summary>
    /// Extension methods of processes.
    /// </summary>
    public static class ProcessExtensions
    {
        /// <summary>
        /// Returns the process that started the process (read from /proc where it exists, else from WMI).
        /// </summary>
        /// <param name="process">Process</param>
        public static Process Parent(this Process process)
        {
            int parentId;
            string statFile = "/proc/" + process.Id + "/stat";
            if (File.Exists(statFile))
            {
                // "pid (name) state ppid ...": the name may hold spaces, so the fields are counted after its ')'
                string stat = File.ReadAllText(statFile);
                parentId = int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]);
            }
            else
            {
                using (var wmiProcess = new ManagementObject("win32_process.handle='" + process.Id + "'"))
                {
                    parentId = Convert.ToInt32(wmiProcess["ParentProcessId"]);
                }
            }

            return Process.GetProcessById(parentId);
        }
    }
}
