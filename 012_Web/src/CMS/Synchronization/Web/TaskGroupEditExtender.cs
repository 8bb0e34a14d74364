/*
 * On form init, reads the "saved" query flag once; later, on PreRender, it registers a client
 * script module with the edited task group's ID and code name, only when a group exists and the
 * flag is true.
 */
using CMS.Base.Web.UI;
using CMS.FormEngine.Web.UI;
using CMS.Helpers;

namespace CMS.Synchronization.Web
{
    /// <summary>
    /// Extender for task group edit form display
    /// </summary>
    public class TaskGroupEditExtender : ControlExtender<UIForm>
    {
        /// <summary>
        /// Add action handling
        /// </summary>
        public override void OnInit()
        {
            // A missing or unparsable "saved" value falls back to false, which skips registration.
            var saved = QueryHelper.GetBoolean("saved", false);
            Control.PreRender += (s, e) =>
            {
                // A null EditedObject passes the cast and is skipped below; any other type makes
                // the cast throw.
                var group = (TaskGroupInfo)Control.EditedObject;
                if (group != null)
                {
                    if (saved)
                    {
                        ScriptHelper.RegisterModule(Control, "CMS.Staging/StagingTaskGroupEditExtender", new
                        {
                            TaskGroupID = group.TaskGroupID,
                            TaskGroupCodeName = group.TaskGroupCodeName
                        });
                    }
                }
            };
        }
    }
}
