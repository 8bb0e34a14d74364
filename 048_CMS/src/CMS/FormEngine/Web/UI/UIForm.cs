using System.Web.UI.WebControls;

namespace CMS.FormEngine.Web.UI
{
    /// <summary>
    /// Edit form of an object in the user interface.
    /// </summary>
    public class UIForm : PlaceHolder
    {
        /// <summary>
        /// Edited object.
        /// </summary>
        public object EditedObject
        {
            get;
            set;
        }
    }
}
