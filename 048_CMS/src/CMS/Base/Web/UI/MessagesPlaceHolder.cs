using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Helpers;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Place holder of the page messages.
    /// </summary>
    public class MessagesPlaceHolder : PlaceHolder
    {
    }
}
