using System.Web.UI;

using CMS.Helpers;

namespace CMS.UIControls
{
    /// <summary>
    /// Base page of the user interface.
    /// </summary>
    public class CMSPage : Page
    {
        /// <summary>
        /// Manager of the edited document.
        /// </summary>
        public CMSDocumentManager DocumentManager { get; } = new CMSDocumentManager();


        /// <summary>
        /// Context of the page.
        /// </summary>
        public UIContext UIContext { get; } = new UIContext();


        /// <summary>
        /// Edited object, null for none.
        /// </summary>
        public object EditedObject { get; set; }


        /// <summary>
        /// Returns the localized string.
        /// </summary>
        /// <param name="stringName">Key of the string</param>
        public string GetString(string stringName)
        {
            return ResHelper.GetString(stringName);
        }
    }
}
