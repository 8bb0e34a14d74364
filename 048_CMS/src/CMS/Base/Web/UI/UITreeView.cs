using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Helpers;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Tree view of the user interface.
    /// </summary>
    public class UITreeView : TreeView
    {
    }
}
