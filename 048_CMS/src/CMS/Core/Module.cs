namespace CMS.Core
{
    /// <summary>
    /// Module registered with <see cref="RegisterModuleAttribute"/>.
    /// </summary>
    public class Module : ModuleEntry
    {
        #region "Properties"

        /// <summary>
        /// If true, the module can be installed and uninstalled.
        /// </summary>
        public bool IsInstallable
        {
            get;
            private set;
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="moduleName">Module name</param>
        public Module(string moduleName)
            : base(new ModuleMetadata(moduleName))
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="metadata">Module metadata</param>
        /// <param name="isInstallable">If true, the module can be installed and uninstalled</param>
        public Module(ModuleMetadata metadata, bool isInstallable)
            : base(metadata)
        {
            IsInstallable = isInstallable;
        }

        #endregion
    }
}
