namespace CMS.IO
{
    /// <summary>
    /// Access to an opened file, with the values of <see cref="System.IO.FileAccess"/>.
    /// </summary>
    public enum FileAccess
    {
        Read = 1,

        Write = 2,

        ReadWrite = 3
    }
}
