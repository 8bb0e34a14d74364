using CMS.Core;

namespace CMS.SettingsProvider
{
    /// <summary>
    /// Module description passed to the modules that take it in their constructor.
    /// </summary>
    public class ModuleInfo : ModuleMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Module name</param>
        public ModuleInfo(string name)
            : base(name)
        {
        }
    }
}
