using System.Web.UI;

using CMS.Helpers;
using CMS.Membership;

namespace CMS.UIControls
{
    /// <summary>
    /// Base page of the user interface.
    /// </summary>
    public class CMSPage : Page
    {
        private PageTitle mPageTitle;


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
        /// Master page of the page, null if it has none.
        /// </summary>
        public CMSMasterPage CurrentMaster
        {
            get
            {
                return Master as CMSMasterPage;
            }
        }


        /// <summary>
        /// Title of the page, shown at the top of its form.
        /// </summary>
        public PageTitle PageTitle
        {
            get
            {
                if (mPageTitle == null)
                {
                    mPageTitle = new PageTitle { ID = "pageTitle" };
                    (Form ?? (Control)this).Controls.AddAt(0, mPageTitle);
                }

                return mPageTitle;
            }
        }


        /// <summary>
        /// Returns the URL of the theme image.
        /// </summary>
        /// <param name="imagePath">Path of the image within the images folder</param>
        public string GetImageUrl(string imagePath)
        {
            return CMS.Base.Web.UI.UIHelper.GetImageUrl(this, imagePath);
        }


        /// <summary>
        /// Returns the localized string.
        /// </summary>
        /// <param name="stringName">Key of the string</param>
        public string GetString(string stringName)
        {
            return ResHelper.GetString(stringName);
        }


        /// <summary>
        /// Authenticated user of the request, the public user for none.
        /// </summary>
        public UserInfo CurrentUser
        {
            get
            {
                return MembershipContext.AuthenticatedUser;
            }
        }


        /// <summary>
        /// Refuses the request: the user lacks the permission of the resource (403).
        /// </summary>
        /// <param name="resourceName">Resource name</param>
        /// <param name="permissionName">Permission name</param>
        public void RedirectToAccessDenied(string resourceName, string permissionName)
        {
            Deny(string.Format(ResHelper.GetString("accessdenied.permission"), resourceName, permissionName) + " (" + resourceName + ", " + permissionName + ")");
        }


        /// <summary>
        /// Refuses the request: the user may not see the UI element of the resource (403).
        /// </summary>
        /// <param name="resourceName">Resource name</param>
        /// <param name="elementName">UI element name</param>
        public void RedirectToUIElementAccessDenied(string resourceName, string elementName)
        {
            Deny(string.Format(ResHelper.GetString("accessdenied.uielement"), resourceName, elementName) + " (" + resourceName + ", " + elementName + ")");
        }


        private void Deny(string message)
        {
            Response.Clear();
            Response.StatusCode = 403;
            Response.Write(HTMLHelper.HTMLEncode(message));
            Response.End();
        }
    }
}
