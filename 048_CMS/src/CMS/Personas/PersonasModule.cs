using CMS;
using CMS.Core;
using CMS.Personas;

[assembly: RegisterModule(typeof(PersonasModule))]

namespace CMS.Personas
{
    /// <summary>
    /// Personas module. Hooks the handlers of the newsletters sent to personas when the application initializes.
    /// </summary>
    internal class PersonasModule : Module
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PersonasModule()
            : base("CMS.Personas")
        {
        }


        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            PersonasNewslettersHandlers.Init();
        }
    }
}
