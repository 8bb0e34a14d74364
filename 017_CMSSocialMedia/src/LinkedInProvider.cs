/*
 * Links the CMS to LinkedIn over OAuth 1.0 through DotNetOpenAuth and the LinkedIn library.
 * Authorize runs a two-request browser flow. The first request sends the user to LinkedIn with a
 * callback to the access token page. The returning request, recognized by its oauth_token query
 * value, completes the flow and yields the token and secret. The TokenManager property keeps one
 * token manager in the session between those two requests. SearchCompany instead uses the site's
 * stored key, secret and access token through PrepareService, and hands paging to
 * LinkedInServiceEnhanced.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using CMS.DataEngine;
using CMS.Base;
using CMS.EventLog;
using CMS.Helpers;
using CMS.SiteProvider;

using DotNetOpenAuth.OAuth;
using DotNetOpenAuth.Messaging;

using LinkedIn;

namespace CMS.SocialMedia
{
    /// <summary>
    /// Provides basic LinkedIn methods.
    /// </summary>
    public static class LinkedInProvider
    {
        #region "Constants"

        /// <summary>
        /// Path to LinkedIn Access Token Page, where the authorization procedure is handled
        /// </summary>
        public const string ACCESS_TOKEN_PAGE = "~/CMSModules/SocialMedia/Pages/LinkedInAccessTokenPage.aspx";

        #endregion


        #region "Properties"

        /// <summary>
        /// Returns Token manager from session or creates a new one using query string data.
        /// </summary>
        private static TokenManager TokenManager
        {
            get
            {
                // The same session key is removed in Authorize, so a manager lives only from the
                // first authorization request until tokens are obtained or the first leg fails.
                TokenManager tokenManager = SessionHelper.GetValue("SocialMediaLinkedInTokenManager") as TokenManager;

                if (tokenManager == null)
                {
                    // A new manager is built only from the apiKey and apiSecret query values of
                    // the current URL. If apiKey is absent, nothing is stored and null is
                    // returned.
                    string url = RequestContext.URL.ToString();
                    string key = URLHelper.GetQueryValue(url, "apiKey");
                    string secret = URLHelper.GetQueryValue(url, "apiSecret");

                    if (!string.IsNullOrEmpty(key))
                    {
                        tokenManager = new TokenManager(key, secret);
                        SessionHelper.SetValue("SocialMediaLinkedInTokenManager", tokenManager);
                    }
                }

                return tokenManager;
            }
        }
        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns companies whose name contains searchString. Result is limited by count and offset.
        /// </summary>
        /// <param name="searchString">String in company name</param>
        /// <param name="offset">Offset</param>
        /// <param name="count">Max of companies</param>
        public static List<LinkedInCompany> SearchCompany(string searchString, int offset, int count)
        {
            // The trust level is checked before any settings are read, so a partial-trust site
            // fails here with a localized message.
            if (!SystemContext.IsFullTrustLevel)
            {
                throw new Exception("[LinkedInProvider.SearchCompany]: " + ResHelper.GetString("socialnetworking.fulltrustrequired", null, true));
            }

            // PrepareService is called outside the try block, so its own exceptions for missing
            // settings or setup errors reach the caller unchanged.
            LinkedInServiceEnhanced service = PrepareService();

            try
            {
                if (service != null)
                {
                    return service.SearchCompany(searchString, offset, count);
                }
            }
            catch (Exception ex)
            {
                // API failures are logged with full detail, and the caller gets only a generic
                // message pointing to the Event log.
                EventLogProvider.LogException("SocialMedia", "LinkedInProvider", ex);
                throw new Exception("[LinkedInProvider.SearchCompany]: Error occured while calling LinkedIn API. Check the Event log for details.");
            }

            return null;
        }


        /// <summary>
        /// Authorizes LinkedIn user.
        /// </summary>
        /// <param name="txtToken">State object</param>
        public static Dictionary<string, string> Authorize(string txtToken)
        {
            // No access token exists before the flow completes, so the authorization object is
            // built with a null token.
            string accessToken = null;

            Dictionary<string, string> result = new Dictionary<string, string>();

            WebOAuthAuthorization auth = new WebOAuthAuthorization(TokenManager, accessToken);

            // Without oauth_token in the current URL this is the outgoing leg. With it, this is
            // the callback from LinkedIn.
            if (string.IsNullOrEmpty(URLHelper.GetQueryValue(RequestContext.CurrentURL, "oauth_token")))
            {
                // Not yet authorized
                try
                {
                    // txtToken is appended to the callback URL so it comes back on the return
                    // request. The redirect ends the response with a ThreadAbortException, which
                    // is reset below so the method returns the empty dictionary.
                    auth.BeginAuthorize(new Uri(URLHelper.GetAbsoluteUrl(LinkedInProvider.ACCESS_TOKEN_PAGE +"?txtToken=" + txtToken)));
                }
                catch (ThreadAbortException)
                {
                    Thread.ResetAbort();
                }
                catch (Exception ex)
                {
                    if (ex is ProtocolException)
                    {
                        // For protocol errors the inner exception is logged. Dropping the session
                        // manager afterwards makes the next attempt build a new one from the query
                        // string.
                        EventLogProvider.LogException("SocialMedia", "LinkedInProvider", ex.InnerException);
                    }
                    else
                    {
                        EventLogProvider.LogException("SocialMedia", "LinkedInProvider", ex);
                    }

                    SessionHelper.Remove("SocialMediaLinkedInTokenManager");
                }
            }
            else
            {
                // The callback leg exchanges the request token for an access token.
                accessToken = auth.CompleteAuthorize();

                if (!string.IsNullOrEmpty(accessToken))
                {
                    result["AccessToken"] = accessToken;
                    // The secret is looked up in the session token manager's Tokens, keyed by the
                    // access token just returned.
                    result["AccessTokenSecret"] = TokenManager.Tokens[accessToken];

                    // The manager is cleared once tokens are obtained, so the next authorization
                    // starts from the query string again.
                    SessionHelper.Remove("SocialMediaLinkedInTokenManager");
                }
            }

            // The dictionary is empty after the outgoing leg, after a failure, or when no access
            // token was returned.
            return result;
        }
        #endregion


        #region "Private methods"

        /// <summary>
        /// Gets settings and prepares LinkedIn service.
        /// </summary>
        private static LinkedInServiceEnhanced PrepareService()
        {
            // All three values are per-site settings, keyed by the current site name.
            string apiKey = SettingsKeyInfoProvider.GetValue(SiteContext.CurrentSiteName + ".CMSLinkedInApiKey");
            string apiSecret = SettingsKeyInfoProvider.GetValue(SiteContext.CurrentSiteName + ".CMSLinkedInApplicationSecret");
            string accessToken = SettingsKeyInfoProvider.GetValue(SiteContext.CurrentSiteName + ".CMSLinkedInAccessToken");
            string token = null;
            string secret = null;

            // Every value is required. The message includes the settings path from
            // SocialMediaHelper, which can contain an HTML link for global admins.
            if (string.IsNullOrEmpty(accessToken) || string.IsNullOrEmpty(apiKey) || string.IsNullOrEmpty(apiSecret))
            {
                // Missing settings
                string settingsPath = SocialMediaHelper.GetPathToLinkedInSettings();
                Exception ex = new Exception("[LinkedInProvider.PrepareService]: " + string.Format(ResHelper.GetString("socialnetworking.linkedin.allsettingsmissing", null, true), settingsPath));
                EventLogProvider.LogException("SocialMedia", "LinkedInProvider", ex);
                throw ex;
            }

            // The stored access token holds the token and secret separated by the first ';'. For
            // example, "abc;xyz" gives token "abc" and secret "xyz".
            token = accessToken.Substring(0, accessToken.IndexOfCSafe(";"));
            secret = accessToken.Substring(accessToken.IndexOfCSafe(";") + 1);

            try
            {
                // A new token manager is built on every call and seeded with the stored pair, so
                // this path never uses the session manager.
                TokenManager tokenManager = new TokenManager(apiKey, apiSecret);
                tokenManager.AddToken(token, secret);

                WebOAuthAuthorization auth = new WebOAuthAuthorization(tokenManager, token);

                LinkedInServiceEnhanced service = new LinkedInServiceEnhanced(auth);

                return service;
            }
            catch (Exception ex)
            {
                EventLogProvider.LogException("SocialMedia", "LinkedInProvider", ex);
                throw new Exception("[LinkedInProvider.PrepareService]: Error occured while preparing LinkedIn service. Check the Event log for details.");
            }
        }
        #endregion
    }
}
