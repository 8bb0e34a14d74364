using CMS;
using CMS.Activities;
using CMS.Core;

[assembly: RegisterModule(typeof(ActivitiesModule))]
[assembly: RegisterWrapper(typeof(IActivityQueue), typeof(ActivityMemoryQueue))]

namespace CMS.Activities
{
    /// <summary>
    /// Activities module. Hooks the activity handlers when the application initializes.
    /// </summary>
    internal class ActivitiesModule : Module
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ActivitiesModule()
            : base("CMS.Activities")
        {
        }


        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            ActivitiesHandlers.Init();
        }
    }
}
