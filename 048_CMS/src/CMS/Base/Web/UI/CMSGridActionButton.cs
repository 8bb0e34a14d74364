using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Helpers;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Action button of a grid row.
    /// </summary>
    public class CMSGridActionButton : CMSAccessibleButton
    {
    }
}
