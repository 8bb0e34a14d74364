using CMS.UIControls;
using CMS.SiteProvider;
using CMS.Helpers;
using CMS.Base;
using CMS.DataEngine;
using CMS.Membership;
using CMS.ContactManagement;
using CMS.LicenseProvider;

namespace CMS.DataCom.Web.UI
{
    #region "CMSDataComDialogPage"

    /// <summary>
    /// DataCom modal dialog page.
    /// </summary>
    public class CMSDataComDialogPage : CMSModalPage
    {
        #region "Methods"

        /// <summary>
        /// Authorizes this request.
        /// </summary>
        protected void AuthorizeRequest()
        {
            LicenseHelper.CheckFeatureAndRedirect(RequestContext.CurrentDomain, FeatureEnum.DataCom);
        }

        #endregion
    }

    #endregion


    #region "CMSDataComPage"

    /// <summary>
    /// DataCom desk page.
    /// </summary>
    public class CMSDataComPage : CMSDeskPage
    {
        #region "Methods"

        /// <summary>
        /// Ensures read access to the contact.
        /// </summary>
        protected void AuthorizeReadRequest(ContactInfo contact)
        {
            AuthorizeRequest(contact, "Read");
        }
        

        /// <summary>
        /// Ensures modify permission to the contact.
        /// </summary>
        /// <param name="contact">Contact</param>
        protected void AuthorizeModifyRequest(ContactInfo contact)
        {
            AuthorizeRequest(contact, "Modify");
        }


        /// <summary>
        /// Ensures read access to the account.
        /// </summary>
        protected void AuthorizeReadRequest(AccountInfo account)
        {
            AuthorizeRequest(account, "Read");
        }
        

        /// <summary>
        /// Ensures modify permission to the account.
        /// </summary>
        /// <param name="account">Account</param>
        protected void AuthorizeModifyRequest(AccountInfo account)
        {
            AuthorizeRequest(account, "Modify");
        }

        
        /// <summary>
        /// Redirects to access denied page.
        /// </summary>
        private void AuthorizeRequest(ContactInfo contact, string permissionName)
        {
            if (LicenseHelper.CheckFeatureAndRedirect(RequestContext.CurrentDomain, FeatureEnum.DataCom))
            {
                SiteInfo site = (contact.Site as SiteInfo) ?? SiteContext.CurrentSite;

                if (!CurrentUser.IsAuthorizedPerResource("CMS.ContactManagement", permissionName, site.SiteName))
                {
                    RedirectToAccessDenied("CMS.ContactManagement", permissionName);
                }

                // Redirects to UI elements access denied page.
                if (!CurrentUser.IsAuthorizedPerUIElement("CMS.ContactManagement", new[] { "Contacts" }, site.SiteName))
                {
                    RedirectToUIElementAccessDenied("CMS.ContactManagement", "Contacts");
                }
            }
        }

        
        /// <summary>
        /// Redirects to access denied page.
        /// </summary>
        private void AuthorizeRequest(AccountInfo account, string permissionName)
        {
            if (LicenseHelper.CheckFeatureAndRedirect(RequestContext.CurrentDomain, FeatureEnum.DataCom))
            {
                SiteInfo site = (account.Site as SiteInfo) ?? SiteContext.CurrentSite;

                if (!CurrentUser.IsAuthorizedPerUIElement("CMS.ContactManagement", new[] { "Accounts" }, site.SiteName))
                {
                    RedirectToUIElementAccessDenied("CMS.ContactManagement", "Accounts");
                    return;
                }

                if (!CurrentUser.IsAuthorizedPerResource("CMS.ContactManagement", permissionName, site.SiteName))
                {
                    RedirectToAccessDenied("CMS.ContactManagement", permissionName);
                }
            }
        }

        #endregion
    }

    #endregion
}
