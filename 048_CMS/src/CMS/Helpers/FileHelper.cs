using System.IO;

using CMS.Base;

namespace CMS.Helpers
{
    /// <summary>
    /// File methods.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Returns true if the file exists. A path starting with "~/" is relative to <see cref="SystemContext.WebApplicationPhysicalPath"/>.
        /// </summary>
        /// <param name="path">File path</param>
        public static bool FileExists(string path)
        {
            if (path.StartsWith("~/"))
            {
                path = Path.Combine(SystemContext.WebApplicationPhysicalPath, path.Substring(2));
            }

            return File.Exists(path);
        }
    }
}
