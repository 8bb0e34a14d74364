namespace CMS.Membership
{
    /// <summary>
    /// Size of key for hash operation - 256, 512 or 1024
    /// </summary>
    public enum KeySizeEnum
    {
        KeySize256 = 256,

        KeySize512 = 512,

        KeySize1024 = 1024
    }
}
