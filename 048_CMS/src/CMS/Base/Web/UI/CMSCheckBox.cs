using System.Web.UI.WebControls;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Check box of the CMS controls.
    /// </summary>
    public class CMSCheckBox : CheckBox
    {
    }
}
