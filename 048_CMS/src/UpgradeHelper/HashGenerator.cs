using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace UpgradeHelper
{
    /// <summary>
    /// Keeps the checksums of the files as shipped (checksum.txt of the package) and checks whether a file still matches them
    /// </summary>
    public class HashGenerator
    {
        #region "Variables"

        /// <summary>
        /// Hash by path relative to the base folder ('\' separated, case-insensitive)
        /// </summary>
        private readonly Dictionary<string, string> mHashes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns the MD5 hash of the file as a lower-case hex string.
        /// </summary>
        /// <param name="path">Path to the file</param>
        public static string CalculateHashForFile(string path)
        {
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(path))
            {
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
            }
        }


        /// <summary>
        /// Adds the checksums from a checksum file, one "hash relative-path" line per file (the md5sum format). A missing file adds nothing.
        /// </summary>
        /// <param name="path">Path to the checksum file</param>
        public void LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }

            foreach (string line in File.ReadAllLines(path))
            {
                int separator = line.IndexOf(' ');
                if (separator > 0)
                {
                    mHashes[NormalizePath(line.Substring(separator + 1).TrimStart(' ', '*'))] = line.Substring(0, separator);
                }
            }
        }


        /// <summary>
        /// Returns true if the given hash equals the checksum loaded for the file, i.e. the file was not modified. A file without checksum is taken as modified.
        /// </summary>
        /// <param name="file">Path to the file</param>
        /// <param name="basePath">Folder the checksum paths are relative to</param>
        /// <param name="hash">Current hash of the file</param>
        public bool CheckHash(string file, string basePath, string hash)
        {
            string relativePath = NormalizePath(file);
            string normalizedBase = NormalizePath(basePath);
            if (relativePath.StartsWith(normalizedBase + "\\", StringComparison.OrdinalIgnoreCase))
            {
                relativePath = NormalizePath(relativePath.Substring(normalizedBase.Length));
            }

            string expected;
            return mHashes.TryGetValue(relativePath, out expected) && String.Equals(expected, hash, StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// Gives the checksums of a file, or of the files under a folder, also under the path that file or folder is moved to.
        /// </summary>
        /// <param name="from">Path the checksums are loaded under</param>
        /// <param name="to">Path the file or folder is moved to</param>
        public void MovePath(string from, string to)
        {
            from = NormalizePath(from);
            foreach (var hash in mHashes.Where(h => h.Key.Equals(from, StringComparison.OrdinalIgnoreCase) || h.Key.StartsWith(from + "\\", StringComparison.OrdinalIgnoreCase)).ToList())
            {
                mHashes[NormalizePath(to) + hash.Key.Substring(from.Length)] = hash.Value;
            }
        }


        private static string NormalizePath(string path)
        {
            return path.Trim().Replace('/', '\\').Trim('\\');
        }

        #endregion
    }
}
