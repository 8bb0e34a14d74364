using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Button with a menu of more actions.
    /// </summary>
    public class CMSMoreOptionsButton : ActionButtons<CMSButtonAction>
    {
        /// <summary>
        /// CSS class of the menu.
        /// </summary>
        protected override string ContainerCssClass => "btn-dropdown dropdown-more-options";
    }
}
