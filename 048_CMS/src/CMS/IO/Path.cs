namespace CMS.IO
{
    /// <summary>
    /// Path methods of the CMS file system.
    /// </summary>
    public static class Path
    {
        /// <summary>
        /// Combines two paths.
        /// </summary>
        /// <param name="path1">First path</param>
        /// <param name="path2">Second path</param>
        public static string Combine(string path1, string path2)
        {
            return System.IO.Path.Combine(path1, path2);
        }


        /// <summary>
        /// Returns the file name and extension of the path.
        /// </summary>
        /// <param name="path">Path</param>
        public static string GetFileName(string path)
        {
            return System.IO.Path.GetFileName(path);
        }


        /// <summary>
        /// Returns the directory part of the path.
        /// </summary>
        /// <param name="path">Path</param>
        public static string GetDirectoryName(string path)
        {
            return System.IO.Path.GetDirectoryName(path);
        }
    }
}
