using CMS.Base.Web.UI;
using CMS.Helpers;
using CMS.UIControls;

namespace CMS.Synchronization.Web
{
    /// <summary>
    /// Quick action extender of UniGrid displaing task groups
    /// </summary>
    public class TaskGroupListExtender : ControlExtender<UniGrid>
    {
        /// <summary>
        /// Add action handling
        /// </summary>
        public override void OnInit()
        {
            Control.OnAction += (actionName, actionArgument) =>
            {
                var siteId = ValidationHelper.GetInteger(actionArgument, 0);
                ScriptHelper.RegisterModule(Control, "CMS.Staging/StagingTaskGroupListExtender", new { HasData = siteId > 0, SiteId = siteId });
            };
        }
    }
}
