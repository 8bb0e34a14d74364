using System.Web.UI;

using CMS.Helpers;
using CMS.PortalEngine;

namespace CMS.PortalControls
{
    /// <summary>
    /// Base class of the web parts of the portal engine pages.
    /// </summary>
    public abstract class CMSAbstractWebPart : UserControl
    {
        #region "Properties"

        /// <summary>
        /// If true, the web part does nothing and shows nothing.
        /// </summary>
        public virtual bool StopProcessing
        {
            get;
            set;
        }


        /// <summary>
        /// Mode in which the page is shown.
        /// </summary>
        public ViewModeEnum ViewMode
        {
            get;
            set;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Reloads the data of the web part, e.g. after its properties changed.
        /// </summary>
        public virtual void ReloadData()
        {
        }


        /// <summary>
        /// Returns the localized string.
        /// </summary>
        /// <param name="stringName">String name</param>
        public string GetString(string stringName)
        {
            return ResHelper.GetString(stringName);
        }

        #endregion
    }
}
