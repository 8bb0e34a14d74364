/*
 * Extracts every file entry of a zip archive into an output folder, creating subfolders and
 * overwriting existing files. Entries whose resolved path lands outside that folder are skipped,
 * and the archive is closed in finally.
 */
using System;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;


namespace InstallationHelper
{
    /// <summary>
    /// Zip help methods
    /// </summary>
    public static class ZipHelper
    {
        /// <summary>
        /// Extract Zip file
        /// </summary>
        /// <param name="archiveFileName"></param>
        /// <param name="outputFolder"></param>
        public static void ExtractZipFile(string archiveFileName, string outputFolder)
        {
            ZipFile zf = null;
            try
            {
                FileStream fs = File.OpenRead(archiveFileName);
                zf = new ZipFile(fs);
                // Normalized root ending in one separator, e.g. C:\out gives C:\out\; the
                // separator stops a sibling such as C:\out2\a.txt from passing the prefix check.
                String outputRoot = Path.GetFullPath(Path.Combine(outputFolder, ".")).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

                foreach (ZipEntry zipEntry in zf)
                {
                    // Directory entries are not created themselves; folders appear only as parents
                    // of extracted files.
                    if (zipEntry.IsFile)
                    {
                        String entryFileName = zipEntry.Name;
                        String fullZipToPath = Path.GetFullPath(Path.Combine(outputFolder, entryFileName));
                        // Entries outside the root are skipped without error, e.g. ..\x.txt under
                        // C:\out resolves to C:\x.txt and is not written.
                        if (!fullZipToPath.StartsWith(outputRoot, StringComparison.Ordinal)) continue;

                        Stream zipStream = zf.GetInputStream(zipEntry);
                        string directoryName = Path.GetDirectoryName(fullZipToPath);
                        if (directoryName.Length > 0) Directory.CreateDirectory(directoryName);

                        // File.Create truncates an existing file with the same name.
                        using (FileStream streamWriter = File.Create(fullZipToPath))
                        {
                            byte[] buffer = new byte[4096];
                            StreamUtils.Copy(zipStream, streamWriter, buffer);
                        }
                    }
                }
            }
            finally
            {
                // zf is still null if File.OpenRead or the ZipFile constructor threw.
                if (zf != null)
                {
                    // Makes Close also close the FileStream passed to the constructor.
                    zf.IsStreamOwner = true;
                    zf.Close();
                }
            }
        }
    }
}
