using System;
using System.Diagnostics;

namespace WinAppFoundation
{
    /// <summary>
    /// File version of an assembly or executable.
    /// </summary>
    public class DLLVersion
    {
        #region "Properties"

        /// <summary>
        /// Major version.
        /// </summary>
        public int Major { get; private set; }


        /// <summary>
        /// Minor version.
        /// </summary>
        public int Minor { get; private set; }


        /// <summary>
        /// Build number.
        /// </summary>
        public int Build { get; private set; }


        /// <summary>
        /// Revision.
        /// </summary>
        public int Revision { get; private set; }


        /// <summary>
        /// True if the version was read.
        /// </summary>
        public bool VersionInitialized { get; private set; }


        /// <summary>
        /// Why the version could not be read, or null.
        /// </summary>
        public string ErrorMessage { get; private set; }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Reads the file version of the file.
        /// </summary>
        /// <param name="dllPath">Path of the file</param>
        public DLLVersion(string dllPath)
        {
            try
            {
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(dllPath);
                Major = info.FileMajorPart;
                Minor = info.FileMinorPart;
                Build = info.FileBuildPart;
                Revision = info.FilePrivatePart;
                VersionInitialized = true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns the version as "Major.Minor.Build.Revision".
        /// </summary>
        public override string ToString()
        {
            return $"{Major}.{Minor}.{Build}.{Revision}";
        }

        #endregion
    }
}
