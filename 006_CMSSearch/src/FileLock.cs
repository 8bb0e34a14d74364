using System;

using CMS.IO;

namespace CMS.Search
{

    /// <summary>
    /// Simple implementation of file-based lock.
    /// </summary>
    class FileLock
    {
        #region "Variables"

        private string directoryPath = String.Empty;
        private string lockFileName = String.Empty;
        private string fullPath = String.Empty;

        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dirPath">Path to the directory, where to store lock</param>
        /// <param name="lockName">File name of the lock</param>
        public FileLock(string dirPath, string lockName)
        {
            directoryPath = dirPath;
            lockFileName = lockName;
            fullPath = DirectoryHelper.CombinePath(directoryPath, lockFileName);
        }

        /// <summary>
        /// Returns TRUE if file is locked
        /// </summary>
        public bool IsLocked()
        {
            return File.Exists(fullPath);
        }

        /// <summary>
        /// Obtains file-lock.
        /// </summary>
        /// <returns>FALSE if file was already locked</returns>
        public bool Obtain()
        {
            if (IsLocked())
            {
                return false;
            }
            try
            {
                // Create folder, when does not exist
                Directory.CreateDirectory(directoryPath);
                // Create lock file itself
                using (FileStream stream = FileStream.New(fullPath, FileMode.CreateNew, FileAccess.Write))
                {
                    stream.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Releases file lock.
        /// </summary>
        public void Release()
        {
            if (File.Exists(fullPath))
            {
                File.Delete(fullPath);
            }
        }
    }
}
