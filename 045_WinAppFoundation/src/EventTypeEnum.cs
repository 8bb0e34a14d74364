namespace WinAppFoundation
{
    /// <summary>
    /// Type of a logged event.
    /// </summary>
    public enum EventTypeEnum
    {
        /// <summary>
        /// Information.
        /// </summary>
        Information = 0,

        /// <summary>
        /// Information (older name of <see cref="Information"/>).
        /// </summary>
        Info = Information,

        /// <summary>
        /// Warning.
        /// </summary>
        Warning = 1,

        /// <summary>
        /// Error.
        /// </summary>
        Error = 2,

        /// <summary>
        /// Critical error.
        /// </summary>
        Critical = 3,

        /// <summary>
        /// Start of an action.
        /// </summary>
        ActionStart = 4,

        /// <summary>
        /// Information for advanced users.
        /// </summary>
        AdvancedInformation = 5,

        /// <summary>
        /// Event of an automated (silent or scheduled) run.
        /// </summary>
        Automation = 6,

        /// <summary>
        /// Data (files, values) processed.
        /// </summary>
        Data = 7,

        /// <summary>
        /// Details.
        /// </summary>
        Details = 8,

        /// <summary>
        /// Question to the user.
        /// </summary>
        Question = 9,

        /// <summary>
        /// Event written to the log only.
        /// </summary>
        Silent = 10,

        /// <summary>
        /// Success.
        /// </summary>
        Success = 11,
    }
}
