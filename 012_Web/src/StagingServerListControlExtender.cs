/*
 * When the grid loads, it shows an information message naming the current staging server, or
 * nothing if the name is null or empty.
 */
using CMS.Base.Web.UI;
using CMS.Helpers;
using CMS.Synchronization;
using CMS.UIControls;

public class StagingServerListControlExtender : ControlExtender<UniGrid>
{

    /// <summary>
    /// Initializes extender
    /// </summary>
    public override void OnInit()
    {
        Control.Load += (sender, args) =>
        {
            var serverName = StagingTaskInfoProvider.ServerName;
            if (!string.IsNullOrEmpty(serverName))
            {
                // The server name fills the {0} placeholder of the localized
                // "staging.currentserver" text.
                Control.ShowInformation(string.Format(Control.GetString("staging.currentserver"), serverName));
            }
        };
    }
}
