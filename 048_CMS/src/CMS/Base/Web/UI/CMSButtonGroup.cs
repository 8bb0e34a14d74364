using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Group of buttons.
    /// </summary>
    public class CMSButtonGroup : ActionButtons<CMSButtonGroupAction>
    {
        /// <summary>
        /// CSS class of the group.
        /// </summary>
        protected override string ContainerCssClass => "btn-group";
    }
}
