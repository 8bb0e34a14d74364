using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Button that toggles a menu of actions.
    /// </summary>
    public class CMSToggleButton : ActionButtons<CMSButtonAction>
    {
        /// <summary>
        /// CSS class of the menu.
        /// </summary>
        protected override string ContainerCssClass => "btn-dropdown dropdown-toggle-actions";
    }
}
