using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WinAppFoundation
{
    /// <summary>
    /// Helper methods for files and directories.
    /// </summary>
    public static class FileSystemHelper
    {
        #region "Public methods"

        /// <summary>
        /// Returns true if the directory holds no entry other than those the filter ignores.
        /// </summary>
        /// <param name="path">Directory path</param>
        /// <param name="ignoreFilter">Returns true for an entry that is ignored; null ignores nothing</param>
        public static bool IsEmptyDirectory(string path, Func<FileSystemInfo, bool> ignoreFilter = null)
        {
            return !new DirectoryInfo(path).EnumerateFileSystemInfos().Any(entry => (ignoreFilter == null) || !ignoreFilter(entry));
        }


        /// <summary>
        /// Checks the path of a directory.
        /// </summary>
        /// <param name="path">Directory path</param>
        /// <param name="checkExistence">Whether the directory must exist</param>
        /// <param name="checkPermissions">Whether the directory (or its nearest existing ancestor) must be writable</param>
        /// <param name="checkEmptiness">Whether an existing directory must be empty</param>
        /// <param name="ignoredEntries">Entries ignored by the emptiness check</param>
        /// <returns>Null if the path is valid, else the error message</returns>
        public static string ValidateDirectoryPath(string path, bool checkExistence, bool checkPermissions, bool checkEmptiness, ICollection<DirectoryEntryNameFilter> ignoredEntries = null)
        {
            string message = ValidatePath(path);
            if (message != null)
            {
                return message;
            }

            string fullPath = Path.GetFullPath(path);
            bool exists = Directory.Exists(fullPath);
            if (checkExistence && !exists)
            {
                return ResHelper.GetString("pathsel.pathdoesnotexist");
            }

            if (checkPermissions)
            {
                string existing = fullPath;
                while (!String.IsNullOrEmpty(existing) && !Directory.Exists(existing))
                {
                    existing = Path.GetDirectoryName(existing);
                }

                if (String.IsNullOrEmpty(existing) || !CanWrite(existing))
                {
                    return ResHelper.GetString("pathsel.deniedaccess");
                }
            }

            if (checkEmptiness && exists)
            {
                Func<FileSystemInfo, bool> ignoreFilter = null;
                if ((ignoredEntries != null) && (ignoredEntries.Count > 0))
                {
                    ignoreFilter = entry => ignoredEntries.Any(f => f.IsMatch(entry));
                }

                if (!IsEmptyDirectory(fullPath, ignoreFilter))
                {
                    return ResHelper.GetString("pathsel.directorynotempty");
                }
            }

            return null;
        }


        /// <summary>
        /// Checks that the path is not empty, holds no invalid characters and is not too long.
        /// </summary>
        /// <param name="path">Path</param>
        /// <returns>Null if the path is valid, else the error message</returns>
        public static string ValidatePath(string path)
        {
            if (String.IsNullOrWhiteSpace(path))
            {
                return ResHelper.GetString("pathsel.pathisempty");
            }

            try
            {
                if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                {
                    return ResHelper.GetString("pathsel.invalidcharsinpath");
                }

                Path.GetFullPath(path);
            }
            catch (PathTooLongException)
            {
                return ResHelper.GetString("pathsel.pathtolong");
            }
            catch (NotSupportedException)
            {
                return ResHelper.GetString("pathsel.invalidcolon");
            }
            catch (ArgumentException)
            {
                return ResHelper.GetString("pathsel.invalidcharsinpath");
            }

            return null;
        }


        /// <summary>
        /// Returns true if the drive of the path has at least the given free space.
        /// </summary>
        /// <param name="path">Path on the drive</param>
        /// <param name="requiredMegabytes">Required free space in MB</param>
        public static bool IsDiskSpaceAvailable(string path, long requiredMegabytes)
        {
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path)));
            return drive.AvailableFreeSpace >= requiredMegabytes * 1024 * 1024;
        }


        /// <summary>
        /// Deletes the files (read-only ones too). A file that cannot be deleted is reported to the handler,
        /// with the file's path in the exception's Data["erroneousFile"].
        /// </summary>
        /// <param name="files">Paths of the files</param>
        /// <param name="onError">Called for each file that cannot be deleted; may throw to stop</param>
        public static void DeleteFiles(List<string> files, ErrorEventHandler onError)
        {
            foreach (string file in files)
            {
                try
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    ex.Data["erroneousFile"] = file;
                    onError?.Invoke(null, new ErrorEventArgs(ex));
                }
            }
        }


        /// <summary>
        /// Increments the number at the end of the path or name ("Site" gives "Site1", "Site1" gives "Site2").
        /// </summary>
        /// <param name="path">Path or name</param>
        public static string IncrementPathSuffix(string path)
        {
            int start = path.Length;
            while ((start > 0) && Char.IsDigit(path[start - 1]))
            {
                start--;
            }

            int number = (start < path.Length) ? Int32.Parse(path.Substring(start)) : 0;
            return path.Substring(0, start) + (number + 1);
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Returns true if a file can be created in the directory.
        /// </summary>
        private static bool CanWrite(string directory)
        {
            string probe = Path.Combine(directory, Path.GetRandomFileName());
            try
            {
                using (File.Create(probe, 1, FileOptions.DeleteOnClose))
                {
                }

                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return false;
            }
        }

        #endregion
    }
}
