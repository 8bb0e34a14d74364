namespace CMS.IO
{
    /// <summary>
    /// File of the CMS storage.
    /// </summary>
    public abstract class FileInfo
    {
        /// <summary>
        /// Opens the file for reading.
        /// </summary>
        public abstract System.IO.Stream OpenRead();
    }
}
