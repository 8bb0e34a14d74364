using System;
using System.Linq;

namespace InstallationHelper
{
    /// <summary>
    /// Represents list of web templates.
    /// </summary>
    public class WebTemplateListInfo : AbstractSetupModuleListInfo
    {
        /// <summary>
        /// Available web templates without the excluded ones.
        /// </summary>
        public override ComponentSet InstallableModules
        {
            get
            {
                ComponentSet templates = Profile.ComponentProvider.GetAvailableTemplates();
                templates.RemoveWhere(template => InstallationConfiguration.ExcludedModules.Any(excludedModule => excludedModule.Equals(template.CodeName, StringComparison.OrdinalIgnoreCase)));
                return templates;
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>        
        /// <param name="profile">Installation profile.</param>
        public WebTemplateListInfo(InstallationProfile profile)
            : base("WebTemplates", "WebTemplate", profile)
        {
        }


        /// <summary>
        /// Creates list of objects.
        /// </summary>
        public override ComponentSet CreateList()
        {
            return CreateList<TemplateComponent>();
        }
    }
}
