namespace InstallationHelper
{
    /// <summary>
    /// A package installed before the product (e.g. a runtime or a database engine).
    /// </summary>
    public class PrerequisiteItem
    {
        /// <summary>
        /// Name shown to the user.
        /// </summary>
        public string DisplayName { get; set; }


        /// <summary>
        /// URL of the package.
        /// </summary>
        public string URL { get; set; }


        /// <summary>
        /// SHA-256 checksum of the package (hex), or empty.
        /// </summary>
        public string Checksum { get; set; }


        /// <summary>
        /// Size of the package in bytes, or 0.
        /// </summary>
        public long FileSize { get; set; }


        /// <summary>
        /// Arguments for a silent installation.
        /// </summary>
        public string SilentInstallArguments { get; set; }


        /// <summary>
        /// Extension of the package (".msi" or ".exe"), taken from its URL.
        /// </summary>
        public string Extension
        {
            get
            {
                return System.IO.Path.GetExtension(new System.Uri(URL).AbsolutePath);
            }
        }
    }
}
