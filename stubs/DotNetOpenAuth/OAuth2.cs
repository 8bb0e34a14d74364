// Stand-in for DotNetOpenAuth (not served by any package registry): the OAuth 2 web server client (authorization code and
// refresh token grants against the token endpoint of the authorization server, user redirect to its authorization endpoint).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

using DotNetOpenAuth.Messaging;

namespace DotNetOpenAuth.OAuth2
{
    /// <summary>Endpoints of an authorization server.</summary>
    public class AuthorizationServerDescription
    {
        public Uri AuthorizationEndpoint { get; set; }

        public Uri TokenEndpoint { get; set; }
    }


    /// <summary>Tokens of an authorization.</summary>
    public interface IAuthorizationState
    {
        string AccessToken { get; set; }

        string RefreshToken { get; set; }

        HashSet<string> Scope { get; }
    }


    public class AuthorizationState : IAuthorizationState
    {
        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }

        public HashSet<string> Scope { get; } = new HashSet<string>();


        public AuthorizationState(IEnumerable<string> scopes = null)
        {
            Scope.UnionWith(scopes ?? Enumerable.Empty<string>());
        }
    }


    /// <summary>Response that sends the user on to another address.</summary>
    public class OutgoingWebResponse
    {
        public Uri Location { get; set; }


        public void Send()
        {
            HttpContext.Current.Response.Redirect(Location.AbsoluteUri, false);
        }
    }


    /// <summary>OAuth 2 client of a web application.</summary>
    public class WebServerClient
    {
        private readonly AuthorizationServerDescription mServer;

        public string ClientIdentifier { get; set; }

        public string ClientSecret { get; set; }


        public WebServerClient(AuthorizationServerDescription server)
        {
            mServer = server;
        }


        /// <summary>Exchanges the authorization code of the request for the tokens; null for a request without a code.</summary>
        public IAuthorizationState ProcessUserAuthorization(HttpRequestInfo request)
        {
            string code = request.QueryString["code"];
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }

            var reply = RequestToken("grant_type=authorization_code&code=" + Uri.EscapeDataString(code) + "&redirect_uri=" + Uri.EscapeDataString(request.Url.GetLeftPart(UriPartial.Path)));

            return new AuthorizationState { AccessToken = reply["access_token"] as string, RefreshToken = reply.ContainsKey("refresh_token") ? reply["refresh_token"] as string : null };
        }


        /// <summary>Gets a new access token for the refresh token of the state.</summary>
        public bool RefreshToken(IAuthorizationState state)
        {
            var reply = RequestToken("grant_type=refresh_token&refresh_token=" + Uri.EscapeDataString(state.RefreshToken ?? ""));
            state.AccessToken = reply["access_token"] as string;

            return true;
        }


        /// <summary>Returns the response that sends the user to the authorization endpoint.</summary>
        public OutgoingWebResponse PrepareRequestUserAuthorization(IEnumerable<string> scopes)
        {
            string query = "response_type=code&client_id=" + Uri.EscapeDataString(ClientIdentifier ?? "") + "&scope=" + Uri.EscapeDataString(string.Join(" ", scopes)) +
                           "&redirect_uri=" + Uri.EscapeDataString(HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Path));

            return new OutgoingWebResponse { Location = new Uri(mServer.AuthorizationEndpoint.AbsoluteUri + "?" + query) };
        }


        private Dictionary<string, object> RequestToken(string body)
        {
            var request = WebRequest.Create(mServer.TokenEndpoint);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            var bytes = Encoding.UTF8.GetBytes(body + "&client_id=" + Uri.EscapeDataString(ClientIdentifier ?? "") + "&client_secret=" + Uri.EscapeDataString(ClientSecret ?? ""));
            using (var stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }

            try
            {
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(reader.ReadToEnd());
                }
            }
            catch (WebException ex)
            {
                throw new ProtocolException("The authorization server refused the token request.", ex);
            }
        }
    }
}
