using System;
using System.Web.UI;

namespace CMS.UIControls
{
    /// <summary>
    /// Master page of the user interface pages; its control pnlActions is the actions panel.
    /// </summary>
    public class CMSMasterPage : MasterPage
    {
        /// <summary>
        /// Indicates if the actions panel is shown.
        /// </summary>
        public bool DisplayActionsPanel { get; set; }


        /// <summary>
        /// Shows or hides the actions panel.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            var panel = FindControl("pnlActions");
            if (panel != null)
            {
                panel.Visible = DisplayActionsPanel;
            }
        }
    }
}
