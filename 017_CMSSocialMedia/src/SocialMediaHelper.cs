/*
 * Static helpers shared by the social media code. One reads the cookie level that
 * SocialMediaAbstractWebPart compares against before showing content. One reads a site's Facebook
 * key. The rest build a readable navigation path to the LinkedIn or Google+ settings for error
 * messages, which LinkedInProvider.PrepareService uses. The path is wrapped in an HTML link only
 * for global admins.
 */
using CMS.Base;
using CMS.DataEngine;
using CMS.EventLog;
using CMS.Helpers;
using CMS.Membership;
using CMS.SiteProvider;
using CMS.PortalEngine;
using CMS.Modules;

using System.Text;

namespace CMS.SocialMedia
{
    /// <summary>
    /// Provides SocialMedia methods.
    /// </summary>
    public static class SocialMediaHelper
    {
        #region "Variables"

        /// <summary>
        /// Cookie level where social network like buttons should be embeded.
        /// </summary>
        private static int? mSocialMediaCookieLevel;

        #endregion


        #region "Properties"

        /// <summary>
        /// Returns cookie level where social network like buttons should be embeded.
        /// </summary>
        public static int SocialMediaCookieLevel
        {
            get
            {
                // Read once from app settings and cached in a static field for the whole
                // application. A missing or non-integer value gives 1000.
                if (mSocialMediaCookieLevel == null)
                {
                    mSocialMediaCookieLevel = ValidationHelper.GetInteger(SettingsHelper.AppSettings["CMSSocialMediaCookieLevel"], 1000);
                }

                return mSocialMediaCookieLevel.Value;
            }
        }
        #endregion


        #region "Facebook methods"

        /// <summary>
        /// Returns Facebook API key.
        /// </summary>
        public static string GetFacebookApiKey(string siteName)
        {
            // Setting keys are prefixed with the site name, so each site has its own key.
            return SettingsKeyInfoProvider.GetValue(siteName + ".CMSFacebookConnectApiKey");
        }
        #endregion


        #region "LinkedIn methods"

        /// <summary>
        /// Returns path to LinkedIn settings.
        /// </summary>
        public static string GetPathToLinkedInSettings()
        {
            StringBuilder sb = new StringBuilder();
            // Produces text of the form "Settings -> category -> category -> category" from
            // localized resource strings.
            sb.Append(UIElementInfoProvider.GetApplicationNavigationString("cms", "Settings") + " -> ").Append(ResHelper.GetString("settingscategory.cmsmembership") + " -> ").Append(ResHelper.GetString("settingscategory.cmsmembershipauthentication") + " -> ").Append(ResHelper.GetString("settingscategory.cmslinkedin"));

            // Add link if necessary privileges
            if (MembershipContext.AuthenticatedUser.CheckPrivilegeLevel(UserPrivilegeLevelEnum.GlobalAdmin))
            {
                // Only global admins get a link, which wraps the whole path. target="_top" opens
                // the settings application in the top frame rather than inside the current frame.
                sb.Insert(0, "<a href=\"" + URLHelper.GetAbsoluteUrl(UIContextHelper.GetApplicationUrl("cms", "settings")) + "\" target=\"_top\">");
                sb.Append("</a>");
            }

            return sb.ToString();
        }
        #endregion


        #region "Google+ methods"

        /// <summary>
        /// Returns path to Google+ settings.
        /// </summary>
        public static string GetPathToGooglePlusSettings()
        {
            StringBuilder sb = new StringBuilder();
            // Same shape as the LinkedIn path, but with two category levels.
            sb.Append(UIElementInfoProvider.GetApplicationNavigationString("cms", "Settings") + " -> ").Append(ResHelper.GetString("settingscategory.socialmedia") + " -> ").Append(ResHelper.GetString("settingscategory.cmsgoogleplus"));

            // Add link if necessary privileges
            if (MembershipContext.AuthenticatedUser.CheckPrivilegeLevel(UserPrivilegeLevelEnum.GlobalAdmin))
            {
                // Same global admin rule and link target as the LinkedIn path.
                sb.Insert(0, "<a href=\"" + URLHelper.GetAbsoluteUrl(UIContextHelper.GetApplicationUrl("cms", "settings")) + "\" target=\"_top\">");
                sb.Append("</a>");
            }

            return sb.ToString();
        }
        #endregion
    }
}
