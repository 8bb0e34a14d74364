using CMS;
using CMS.Core;
using CMS.Modules;

[assembly: RegisterModule(typeof(ModulesModule))]

namespace CMS.Modules
{
    /// <summary>
    /// Modules module. Hooks the registration of the virtual modules when the application initializes.
    /// </summary>
    internal class ModulesModule : Module
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ModulesModule()
            : base("CMS.Modules")
        {
        }


        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            ModulesHandlers.Init();
        }
    }
}
