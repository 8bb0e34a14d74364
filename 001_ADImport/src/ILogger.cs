namespace ADImport
{
    /// <summary>
    /// Contract for logging logic.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Appends text to log.
        /// </summary>
        /// <param name="text">Text for log</param>
        void AddLog(string text);

        /// <summary>
        /// Gets log.
        /// </summary>
        /// <returns>Log.</returns>
        string GetLog();
    }
}
