namespace WinAppFoundation
{
    /// <summary>
    /// Releases of the .NET Framework 4.5 and later, valued by their release key in the registry.
    /// </summary>
    public enum NetVersionEnum
    {
        /// <summary>
        /// .NET Framework 4.5.2
        /// </summary>
        Version452 = 379893,
    }
}
