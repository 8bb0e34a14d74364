using System.Collections.Generic;

namespace InstallationHelper
{
    /// <summary>
    /// Represents list of dictionaries.
    /// </summary>
    public class DictionaryListInfo : AbstractSetupModuleListInfo
    {
        /// <summary>
        /// Available dictionaries.
        /// </summary>
        public override ComponentSet InstallableModules
        {
            get
            {
                return Profile.ComponentProvider.GetAvailableDictionaries();
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>        
        /// <param name="profile">Installation profile.</param>
        public DictionaryListInfo(InstallationProfile profile)
            : base("Dictionaries", "Dictionary", profile)
        {
        }


        /// <summary>
        /// Creates list of objects.
        /// </summary>
        public override ComponentSet CreateList()
        {
            return CreateList<DictionaryComponent>();
        }
    }
}
