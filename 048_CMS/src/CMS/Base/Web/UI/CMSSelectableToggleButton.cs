using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Toggle button whose chosen action stays selected.
    /// </summary>
    public class CMSSelectableToggleButton : CMSToggleButton
    {
    }
}
