using CMS;
using CMS.Base;
using CMS.Core;

[assembly: RegisterModule(typeof(BaseModule))]

namespace CMS.Base
{
    /// <summary>
    /// Base module. Hooks the base event handlers when the application initializes.
    /// </summary>
    internal class BaseModule : Module
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public BaseModule()
            : base("CMS.Base")
        {
        }


        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            BaseHandlers.Init();
        }
    }
}
