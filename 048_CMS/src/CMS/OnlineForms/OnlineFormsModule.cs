using CMS;
using CMS.Core;
using CMS.OnlineForms;

[assembly: RegisterModule(typeof(OnlineFormsModule))]

namespace CMS.OnlineForms
{
    /// <summary>
    /// On-line forms module. Updates the current contact from each submitted form record.
    /// </summary>
    internal class OnlineFormsModule : Module
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OnlineFormsModule()
            : base("CMS.OnlineForms")
        {
        }


        /// <summary>
        /// Initializes the module.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            BizFormItemEvents.Insert.After += (sender, e) => CurrentContactFromFormUpdater.Update(e.Item);
        }
    }
}
