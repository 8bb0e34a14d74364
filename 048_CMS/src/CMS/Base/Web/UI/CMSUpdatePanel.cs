using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Helpers;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Update panel of the CMS controls.
    /// </summary>
    public class CMSUpdatePanel : UpdatePanel
    {
    }
}
