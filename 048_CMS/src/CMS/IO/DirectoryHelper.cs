namespace CMS.IO
{
    /// <summary>
    /// Helper methods for directories of the CMS file system.
    /// </summary>
    public static class DirectoryHelper
    {
        /// <summary>
        /// Combines the directory path and the relative path.
        /// </summary>
        /// <param name="path">Directory path</param>
        /// <param name="relativePath">Path relative to the directory</param>
        public static string CombinePath(string path, string relativePath)
        {
            return System.IO.Path.Combine(path ?? "", relativePath ?? "");
        }
    }
}
