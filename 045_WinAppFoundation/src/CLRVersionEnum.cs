namespace WinAppFoundation
{
    /// <summary>
    /// Version of the CLR that runs a web application.
    /// </summary>
    public enum CLRVersionEnum
    {
        /// <summary>
        /// CLR 2.0 (.NET Framework 2.0 - 3.5).
        /// </summary>
        CLR20 = 2,

        /// <summary>
        /// CLR 4.0 (.NET Framework 4.x).
        /// </summary>
        CLR40 = 4,
    }
}
