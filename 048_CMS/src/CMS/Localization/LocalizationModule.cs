using CMS;
using CMS.Core;
using CMS.Localization;

[assembly: RegisterModule(typeof(LocalizationModule))]

namespace CMS.Localization
{
    /// <summary>
    /// Localization module. Registers the web farm tasks of the resource strings.
    /// </summary>
    internal class LocalizationModule : Module
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LocalizationModule()
            : base("CMS.Localization")
        {
        }


        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            LocalizationSynchronization.Init();
        }
    }
}
