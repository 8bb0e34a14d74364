using System.Web.UI.WebControls;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Place holder of the CMS controls.
    /// </summary>
    public class CMSPlaceHolder : PlaceHolder
    {
    }
}
