namespace CMS.FileSystemStorage
{
    /// <summary>
    /// File of the CMS storage kept in the local file system.
    /// </summary>
    public class FileInfo : CMS.IO.FileInfo
    {
        private readonly string mPath;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="path">Full path of the file</param>
        public FileInfo(string path)
        {
            mPath = path;
        }


        /// <summary>
        /// Opens the file for reading.
        /// </summary>
        public override System.IO.Stream OpenRead()
        {
            return System.IO.File.OpenRead(mPath);
        }
    }
}
