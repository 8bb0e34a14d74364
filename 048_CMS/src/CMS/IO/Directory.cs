namespace CMS.IO
{
    /// <summary>
    /// Directory methods of the CMS file system.
    /// </summary>
    public static class Directory
    {
        /// <summary>
        /// Returns true if the directory exists.
        /// </summary>
        /// <param name="path">Directory path</param>
        public static bool Exists(string path)
        {
            return System.IO.Directory.Exists(path);
        }


        /// <summary>
        /// Returns the paths of the files in the directory that match the pattern.
        /// </summary>
        /// <param name="path">Directory path</param>
        /// <param name="searchPattern">Search pattern</param>
        public static string[] GetFiles(string path, string searchPattern)
        {
            return System.IO.Directory.GetFiles(path, searchPattern);
        }


        /// <summary>
        /// Creates the directory with all missing parent directories.
        /// </summary>
        /// <param name="path">Directory path</param>
        public static void CreateDirectory(string path)
        {
            System.IO.Directory.CreateDirectory(path);
        }
    }
}
