namespace CMS.IO
{
    /// <summary>
    /// Directory of the CMS storage. Directories are kept in the local file system.
    /// </summary>
    public class DirectoryInfo
    {
        private readonly System.IO.DirectoryInfo mInfo;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="path">Full path of the directory</param>
        protected DirectoryInfo(string path)
        {
            mInfo = new System.IO.DirectoryInfo(path);
        }


        /// <summary>
        /// Returns the directory of the storage.
        /// </summary>
        /// <param name="path">Full path of the directory</param>
        public static DirectoryInfo New(string path)
        {
            return new DirectoryInfo(path);
        }


        /// <summary>
        /// Returns the files of the directory.
        /// </summary>
        public FileInfo[] GetFiles()
        {
            System.IO.FileInfo[] files = mInfo.GetFiles();
            FileInfo[] result = new FileInfo[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                result[i] = StorageHelper.GetFileInfo(files[i].FullName);
            }

            return result;
        }


        /// <summary>
        /// Returns the subdirectories of the directory.
        /// </summary>
        public DirectoryInfo[] GetDirectories()
        {
            System.IO.DirectoryInfo[] dirs = mInfo.GetDirectories();
            DirectoryInfo[] result = new DirectoryInfo[dirs.Length];
            for (int i = 0; i < dirs.Length; i++)
            {
                result[i] = New(dirs[i].FullName);
            }

            return result;
        }
    }
}
