namespace InstallationHelper
{
    /// <summary>
    /// Represents list of custom modules.
    /// </summary>
    public class ModuleListInfo : AbstractSetupModuleListInfo
    {
        /// <summary>
        /// Available modules.
        /// </summary>
        public override ComponentSet InstallableModules
        {
            get
            {
                return Profile.ComponentProvider.GetAvailableModules();
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>        
        /// <param name="profile">Installation profile.</param>
        public ModuleListInfo(InstallationProfile profile)
            : base("Modules", "Module", profile)
        {
        }


        /// <summary>
        /// Creates list of objects.
        /// </summary>
        public override ComponentSet CreateList()
        {
            return CreateList<ModuleComponent>();
        }
    }
}
