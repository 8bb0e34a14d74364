namespace WinAppFoundation
{
    /// <summary>
    /// A running process or Windows service that holds files of a folder.
    /// </summary>
    public class ProcessEntry
    {
        /// <summary>
        /// Id of the process.
        /// </summary>
        public int Id { get; set; }


        /// <summary>
        /// Name of the process.
        /// </summary>
        public string ProcessName { get; set; }


        /// <summary>
        /// Path of the process's executable.
        /// </summary>
        public string FileName { get; set; }


        /// <summary>
        /// Arguments the process is started with.
        /// </summary>
        public string Arguments { get; set; }


        /// <summary>
        /// Whether the process is a Windows service.
        /// </summary>
        public bool IsService { get; set; }


        /// <summary>
        /// Name of the Windows service, or null.
        /// </summary>
        public string ServiceName { get; set; }
    }
}
