using System;

namespace WinAppFoundation
{
    /// <summary>
    /// Enum dedicated to .NET framework versions
    /// </summary>
    public enum NETVersionEnum
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// .NET Framework v2.0
        /// </summary>
        Net20 = 2,

        /// <summary>
        /// .NET Framework v3.5
        /// </summary>
        Net35 = 4,

        /// <summary>
        /// .NET Framework v4.0
        /// </summary>
        Net40 = 8,

        /// <summary>
        /// .NET Framework v4.5
        /// </summary>
        Net45 = 16,

        /// <summary>
        /// .NET Framework v4.6
        /// </summary>
        Net46 = 32,

        /// <summary>
        /// .NET Framework v4.7
        /// </summary>
        Net47 = 64,
    }
}
