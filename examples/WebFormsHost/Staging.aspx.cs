using System;
using System.Web.UI;

using CMS.FormEngine.Web.UI;
using CMS.Helpers;
using CMS.Synchronization;
using CMS.Synchronization.Web;
using CMS.UIControls;

namespace WebFormsHost
{
    /// <summary>
    /// Staging: the server list with the current server, the task group list whose action ?siteid= runs, and the task group form (?saved=true after a save).
    /// </summary>
    public class Staging : Page
    {
        protected UniGrid gridServers;
        protected UniGrid gridTaskGroups;
        protected UIForm formTaskGroup;


        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            new StagingServerListControlExtender().Init(gridServers);
            new TaskGroupListExtender().Init(gridTaskGroups);
            new TaskGroupEditExtender().Init(formTaskGroup);

            formTaskGroup.EditedObject = new TaskGroupInfo { TaskGroupID = 1, TaskGroupCodeName = "Release" };
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["siteid"] != null)
            {
                gridTaskGroups.RaiseAction("select", Request.QueryString["siteid"]);
            }
        }
    }
}
