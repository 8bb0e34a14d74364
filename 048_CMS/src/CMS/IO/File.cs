namespace CMS.IO
{
    /// <summary>
    /// File methods of the CMS file system.
    /// </summary>
    public static class File
    {
        /// <summary>
        /// Returns true if the file exists.
        /// </summary>
        /// <param name="path">File path</param>
        public static bool Exists(string path)
        {
            return System.IO.File.Exists(path);
        }


        /// <summary>
        /// Creates or overwrites the file.
        /// </summary>
        /// <param name="path">File path</param>
        public static FileStream Create(string path)
        {
            return new FileStream(System.IO.File.Create(path));
        }


        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="path">File path</param>
        public static void Delete(string path)
        {
            System.IO.File.Delete(path);
        }
    }
}
