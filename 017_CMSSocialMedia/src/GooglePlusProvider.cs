using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Web;

using CMS.DataEngine;
using CMS.Base;
using CMS.EventLog;
using CMS.Helpers;
using CMS.SiteProvider;

using DotNetOpenAuth.OAuth2;

using Kentico.Google.Apis.Authentication;
using Kentico.Google.Apis.Authentication.OAuth2;
using Kentico.Google.Apis.Plus.v1;
using Kentico.Google.Apis.Plus.v1.Data;
using Kentico.Google.Apis.Util;

namespace CMS.SocialMedia
{
    /// <summary>
    /// Provides basic Google+ methods.
    /// </summary>
    public class GooglePlusProvider
    {
        /// <summary>
        /// Google+ service.
        /// </summary>
        private static PlusService plusService = null;
        /// <summary>
        /// Google OAuth provider.
        /// </summary>
        private static OAuth2Authenticator<WebServerClient> oauthAuthenticator = null;
        /// <summary>
        /// OAuth state.
        /// </summary>
        private static IAuthorizationState mAuthState;

        #region "Google+ public methods"

        /// <summary>
        /// Returns the Google+ service. Initializes it if necessary.
        /// </summary>
        private static PlusService PlusService
        {
            // Created on each access with the current site's settings. The assignment also
            // stores the authenticator in oauthAuthenticator.
            get
            {
                return plusService = new PlusService(oauthAuthenticator = CreateAuthenticator());
            }
        }


        /// <summary>
        /// Returns an OAuth authorization state.
        /// </summary>
        private static IAuthorizationState AuthState
        {
            get
            {
                // Outside a web request there is no session, so no state is returned even if the
                // static field is set.
                if (HttpContext.Current != null)
                {
                    // Only the session copy is read, so each visitor sees their own state.
                    return SessionHelper.GetValue("AUTH_STATE") as IAuthorizationState;
                }

                return null;
            }
            set
            {
                // Writes both copies, so assigning null clears the session entry and the static
                // field together.
                SessionHelper.SetValue("AUTH_STATE", value);
                mAuthState = value;
            }
        }
        

        /// <summary>
        /// Authorizes Google+ user.
        /// </summary>
        /// <param name="clientID">Google+ client ID.</param>
        /// <param name="clientSecret">Google+ client secret.</param>
        public static Dictionary<string, string> Authorize(string clientID, string clientSecret)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            
            try
            {
                // The OAuth exchange runs only inside a web request.
                if (HttpContext.Current != null)
                {
                    // Refreshing - not necessary
                    if (HttpContext.Current.Request["code"] != null)
                    {
                        // This is the return leg from Google. An authenticator is built from the
                        // given credentials; its callback GetAuthorizationForTokens supplies the state.
                        WebServerClient tokenClient = new WebServerClient(GoogleAuthenticationServer.Description) { ClientIdentifier = clientID, ClientSecret = clientSecret };
                        new OAuth2Authenticator<WebServerClient>(tokenClient, GetAuthorizationForTokens) { NoCaching = true }.LoadAccessToken();
                    }
                    else
                    {
                        WebServerClient client = new WebServerClient(GoogleAuthenticationServer.Description);

                        client.ClientIdentifier = clientID;
                        client.ClientSecret = clientSecret;

                        // With NoCaching, the callback below is asked for the state instead of a
                        // cached token being reused.
                        oauthAuthenticator = new OAuth2Authenticator<WebServerClient>(client, GetAuthorizationForTokens) { NoCaching = true };

                        IAuthorizationState state = AuthState;
                        state = client.ProcessUserAuthorization(new DotNetOpenAuth.Messaging.HttpRequestInfo(HttpContext.Current.Request));

                        // A state carrying either token counts as authorized. It is kept in the
                        // session and the static field, and the empty result is returned.
                        if ((state != null) && (!String.IsNullOrEmpty(state.AccessToken) || !string.IsNullOrEmpty(state.RefreshToken)))
                        {
                            SessionHelper.SetValue("AUTH_STATE", state);
                            mAuthState = state;
                            return result;
                        }

                        // Redirect to Google
                        string scope = Utilities.GetStringValue(PlusService.Scopes.PlusMe);
                        // The current URL must carry a query string. The part before '?' becomes
                        // redirect_uri, and the query without '?' travels in state.
                        Uri url = RequestContext.URL;
                        int index = url.AbsoluteUri.IndexOfCSafe("?");
                        string redirectUri = url.AbsoluteUri.Substring(0, index);
                        
                        // The authorization server is at the address that the API reads use (the GooglePlusApiUrl app
                        // setting or environment variable), else at Google's
                        string server = SettingsHelper.AppSettings["GooglePlusApiUrl"] ?? Environment.GetEnvironmentVariable("GooglePlusApiUrl") ?? "https://accounts.google.com/";

                        StringBuilder returnUrl = new StringBuilder();
                        returnUrl.Append(new Uri(new Uri(server), "o/oauth2/auth").AbsoluteUri + "?scope=");
                        returnUrl.Append(scope);
                        returnUrl.Append("&redirect_uri=");
                        returnUrl.Append(redirectUri);
                        // access_type=offline and approval_prompt=force ask Google to issue a
                        // refresh token on every consent.
                        returnUrl.Append("&response_type=code&access_type=offline&approval_prompt=force&client_id=");
                        returnUrl.Append(client.ClientIdentifier);
                        returnUrl.Append("&state=");
                        returnUrl.Append(HttpUtility.UrlEncode(url.Query.Substring(1)));

                        // Redirect ends the response by aborting the thread, so the next line is
                        // not reached; the abort is handled below.
                        HttpContext.Current.Response.Redirect(returnUrl.ToString());

                        return null;
                    }
                }

                // The tokens are handed to the caller and the stored state is cleared, so the next
                // authorization starts fresh.
                result["AccessToken"] = AuthState.AccessToken;
                result["RefreshToken"] = AuthState.RefreshToken;
                AuthState = null;
            }
            catch (ThreadAbortException)
            {
                // Cancels the abort raised by Response.Redirect, so the method returns its empty
                // result normally.
                Thread.ResetAbort();
            }
            catch (Exception ex)
            {
                // Any other failure is logged, and whatever the dictionary holds so far is
                // returned.
                EventLogProvider.LogException("SocialMedia", "AccessToken", ex);
            }

            return result;
        }


        /// <summary>
        /// Gets the latest activities of the given user.
        /// </summary>
        /// <param name="userID">Google ID of the user</param>
        /// <param name="maxCount">Maximum number of activities</param>
        public static List<GooglePlusActivity> GetActivities(string userID, int maxCount)
        {
            List<GooglePlusActivity> result = new List<GooglePlusActivity>();

            // When settings are incomplete, the result is an empty list.
            if (CheckSettings())
            {
                // Only the first page of public activities is read, so fewer than maxCount may
                // come back.
                ActivityFeed feed = PlusService.Activities.List(userID, ActivitiesResource.Collection.Public).Fetch();
                int i = 1;

                foreach (Activity activity in feed.Items)
                {
                    if (i > maxCount)
                    {
                        break;
                    }

                    // Parsed with the current culture. A value that does not parse throws to the
                    // caller.
                    DateTime published = DateTime.Parse(activity.Published);
                    result.Add(new GooglePlusActivity(activity.Object.Content, published));
                    i ++;
                }
            }

            return result;
        }


        /// <summary>
        /// Search for a person.
        /// </summary>
        /// <param name="query">Name of user</param>
        public static GooglePlusPerson FindPerson(string query)
        {
            if (CheckSettings())
            {
                PeopleFeed feed = PlusService.People.Search(query).Fetch();

                // Only the first match is used. Null is returned when settings are incomplete or
                // nothing matches.
                if ((feed != null) && (feed.Items != null) && (feed.Items.Count > 0))
                {
                    Person persone = feed.Items[0];

                    return new GooglePlusPerson(persone.DisplayName, persone.Url, persone.Image.Url, persone.Id);
                }
            }

            return null;
        }

        
        /// <summary>
        /// Returns pofile information of the user.
        /// </summary>
        /// <param name="userID">Google ID of the user</param>
        public static GooglePlusPerson GetProfileInfo(string userID)
        {
            GooglePlusPerson result = null;

            if (CheckSettings())
            {
                Person person = PlusService.People.Get(userID).Fetch();
                result = new GooglePlusPerson(person.DisplayName, person.Url, person.Image.Url, person.Id);
            }

            return result;
        }
        #endregion


        #region "Google+ private methods"

        /// <summary>
        /// Creates authenticator.
        /// </summary>
        private static OAuth2Authenticator<WebServerClient> CreateAuthenticator()
        {
            WebServerClient client = new WebServerClient(GoogleAuthenticationServer.Description);

            client.ClientIdentifier = SettingsKeyInfoProvider.GetValue(SiteContext.CurrentSiteName + ".CMSGooglePlusClientID");
            client.ClientSecret = SettingsKeyInfoProvider.GetValue(SiteContext.CurrentSiteName + ".CMSGooglePlusClientSecret");

            var authenticator = new OAuth2Authenticator<WebServerClient>(client, GetAuthorization) { NoCaching = true };
            return authenticator;
        }


        /// <summary>
        /// Gets an authorization state.
        /// </summary>
        /// <param name="client">Google+ client</param>
        /// <returns>The desired Google+ authorization.</returns>
        private static IAuthorizationState GetAuthorization(WebServerClient client)
        {
            // A cached state is reused without contacting Google.
            IAuthorizationState state = AuthState;

            if (state != null)
            {
                return state;
            }

            string scope = Utilities.GetStringValue(PlusService.Scopes.PlusMe);
            state = new AuthorizationState(new[] { scope });

            // The stored setting holds values separated by ';' with the refresh token second. For
            // example, "a1;r2" gives "r2". A value without ';' makes the index throw.
            string[] tokens = GetAccessToken().Split(new[] { ";" }, StringSplitOptions.None);
            string refreshToken = tokens[1];

            state.RefreshToken = refreshToken;
            // Exchanges the refresh token for a fresh access token.
            client.RefreshToken(state);

            // Stored only in the static field, which AuthState does not read.
            mAuthState = state;
            return mAuthState;
        }


        /// <summary>
        /// Gets an authorization state from stored tokens.
        /// </summary>
        /// <param name="client">Google+ client</param>
        private static IAuthorizationState GetAuthorizationForTokens(WebServerClient client)
        {
            IAuthorizationState state = AuthState;

            if (state != null)
            {
                // Refreshed tokens, return authorization
                return state;
            }

            if (HttpContext.Current != null)
            {
                // Reads the authorization code that Google appended to the current request.
                state = client.ProcessUserAuthorization(new DotNetOpenAuth.Messaging.HttpRequestInfo(HttpContext.Current.Request));

                if ((state != null) && (!String.IsNullOrEmpty(state.AccessToken) || !string.IsNullOrEmpty(state.RefreshToken)))
                {
                    // Save tokens
                    SessionHelper.SetValue("AUTH_STATE", state);
                    mAuthState = state;

                    return state;
                }

                // Redirect to Google       
                string scope = Utilities.GetStringValue(PlusService.Scopes.PlusMe);

                // Sends the browser to Google's consent page; null is returned afterwards.
                client.PrepareRequestUserAuthorization(new[] { scope }).Send();
            }

            return null;
        }


        /// <summary>
        /// Checks if all necessary settings are filled.
        /// </summary>
        private static bool CheckSettings()
        {
            string clientId = SettingsKeyInfoProvider.GetValue(SiteContext.CurrentSiteName + ".CMSGooglePlusClientID");
            string clientSecret = SettingsKeyInfoProvider.GetValue(SiteContext.CurrentSiteName + ".CMSGooglePlusClientSecret");
            string accessToken = GetAccessToken();

            // All three settings are required, and the stored token must be longer than two
            // characters.
            if (!string.IsNullOrEmpty(clientId) && !string.IsNullOrEmpty(clientSecret) && (accessToken.Length) > 2)
            {
                return true;
            }

            // Logged on every failed check, so each call made with missing settings adds an event
            // log entry.
            EventLogProvider.LogInformation("SocialMedia", "GooglePlusProvider", "Missing settings.");
            return false;
        }


        /// <summary>
        /// Returns Google+ access token.
        /// </summary>
        private static string GetAccessToken()
        {
            return SettingsKeyInfoProvider.GetValue(SiteContext.CurrentSiteName + ".CMSGooglePlusAccessToken");
        }
        #endregion
    }
}
