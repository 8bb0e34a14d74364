namespace InstallationHelper
{
    /// <summary>
    /// Represents list of UI Cultures.
    /// </summary>
    public class UICultureListInfo : AbstractSetupModuleListInfo
    {
        /// <summary>
        /// Available UI cultures.
        /// </summary>
        public override ComponentSet InstallableModules
        {
            get
            {
                return Profile.ComponentProvider.GetAvailableUICultures();
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>        
        /// <param name="profile">Installation profile.</param>
        public UICultureListInfo(InstallationProfile profile)
            : base("UICultures", "UICulture", profile)
        {
        }


        /// <summary>
        /// Creates list of objects.
        /// </summary>
        public override ComponentSet CreateList()
        {
            return CreateList<UICultureComponent>();
        }
    }
}
