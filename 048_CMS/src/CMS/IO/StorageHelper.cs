namespace CMS.IO
{
    /// <summary>
    /// Gives access to the files of the CMS storage. Files are kept in the local file system.
    /// </summary>
    public static class StorageHelper
    {
        /// <summary>
        /// Returns the file of the storage.
        /// </summary>
        /// <param name="path">Full path of the file</param>
        public static FileInfo GetFileInfo(string path)
        {
            return new FileSystemStorage.FileInfo(path);
        }
    }
}
