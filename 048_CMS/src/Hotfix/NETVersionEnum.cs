namespace Hotfix
{
    /// <summary>
    /// The Versions of .NET
    /// </summary>
    public enum NETVersionEnum
    {
        None = 0x00,
        Net20 = 0x02,
        Net35 = 0x04,
        Net40 = 0x08,
        Azure = 0x10,
        Net45 = 0x20
    }
}
