// Stand-in for the LinkedIn developer toolkit (not served by any package registry): tokens and the OAuth 1 authorization
// of the API calls. The API is reached at the address of the LinkedInApiUrl app setting (or environment variable).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Web;

using DotNetOpenAuth.OAuth;

namespace LinkedIn
{
    /// <summary>Consumer key and secret of the application, and the secrets of its tokens.</summary>
    public class TokenManager
    {
        public string ConsumerKey { get; private set; }

        public string ConsumerSecret { get; private set; }

        public Dictionary<string, string> Tokens { get; } = new Dictionary<string, string>();


        public TokenManager(string consumerKey, string consumerSecret)
        {
            ConsumerKey = consumerKey;
            ConsumerSecret = consumerSecret;
        }


        public void AddToken(string token, string secret)
        {
            Tokens[token] = secret;
        }
    }


    /// <summary>Authorization of the API calls.</summary>
    public interface ILinkedInAuthorization
    {
        WebRequest InitializeGetRequest(Uri requestUrl);
    }


    /// <summary>OAuth 1 authorization of a web application: gets the access token and signs the API calls with it.</summary>
    public class WebOAuthAuthorization : ILinkedInAuthorization
    {
        private readonly TokenManager mTokenManager;
        private readonly string mAccessToken;


        public WebOAuthAuthorization(TokenManager tokenManager, string accessToken)
        {
            mTokenManager = tokenManager;
            mAccessToken = accessToken;
        }


        private static Uri ApiUrl(string pathAndQuery)
        {
            return new Uri(new Uri(ConfigurationManager.AppSettings["LinkedInApiUrl"] ?? Environment.GetEnvironmentVariable("LinkedInApiUrl") ?? "https://api.linkedin.com/"), pathAndQuery);
        }


        /// <summary>Gets a request token and redirects the user to the authorization page, which returns to the callback.</summary>
        public void BeginAuthorize(Uri callback)
        {
            var reply = Post(ApiUrl("/uas/oauth/requestToken"), null, null, new Dictionary<string, string> { { "oauth_callback", callback.AbsoluteUri } });
            mTokenManager.AddToken(reply["oauth_token"], reply["oauth_token_secret"]);
            HttpContext.Current.Response.Redirect(ApiUrl("/uas/oauth/authorize?oauth_token=" + Uri.EscapeDataString(reply["oauth_token"])).AbsoluteUri, false);
        }


        /// <summary>Exchanges the authorized request token of the current request for the access token.</summary>
        public string CompleteAuthorize()
        {
            var query = HttpContext.Current.Request.QueryString;
            string requestToken = query["oauth_token"];
            string secret;
            mTokenManager.Tokens.TryGetValue(requestToken, out secret);

            var reply = Post(ApiUrl("/uas/oauth/accessToken"), requestToken, secret, new Dictionary<string, string> { { "oauth_verifier", query["oauth_verifier"] } });
            mTokenManager.AddToken(reply["oauth_token"], reply["oauth_token_secret"]);

            return reply["oauth_token"];
        }


        /// <summary>Returns the signed GET request of the API address that the URL names.</summary>
        public WebRequest InitializeGetRequest(Uri requestUrl)
        {
            var url = ApiUrl(requestUrl.PathAndQuery);
            string secret;
            mTokenManager.Tokens.TryGetValue(mAccessToken ?? "", out secret);

            var request = WebRequest.Create(url);
            request.Headers[HttpRequestHeader.Authorization] = OAuthSigner.GetAuthorizationHeader("GET", url, mTokenManager.ConsumerKey, mTokenManager.ConsumerSecret, mAccessToken, secret);

            return request;
        }


        private NameValueCollection Post(Uri url, string token, string tokenSecret, IDictionary<string, string> oauthParameters)
        {
            var request = WebRequest.Create(url);
            request.Method = "POST";
            request.ContentLength = 0;
            request.Headers[HttpRequestHeader.Authorization] = OAuthSigner.GetAuthorizationHeader("POST", url, mTokenManager.ConsumerKey, mTokenManager.ConsumerSecret, token, tokenSecret, oauthParameters);

            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return HttpUtility.ParseQueryString(reader.ReadToEnd());
            }
        }
    }


    /// <summary>Base of the services calling the API.</summary>
    public class LinkedInService
    {
        protected ILinkedInAuthorization Authorization { get; private set; }


        public LinkedInService(ILinkedInAuthorization authorization)
        {
            Authorization = authorization;
        }
    }
}


namespace LinkedIn.Profile
{
    /// <summary>Member profile of the API.</summary>
    public class Person
    {
        public string Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}


namespace LinkedIn.Utility
{
    using System.Xml.Linq;


    /// <summary>Error answered by the API.</summary>
    public class LinkedInException : Exception
    {
        public LinkedInException(string message)
            : base(message)
        {
        }
    }


    public static class Utilities
    {
        /// <summary>Throws the error of an API reply that is an error document.</summary>
        public static void ParseException(string xml)
        {
            var root = string.IsNullOrEmpty(xml) ? null : XDocument.Parse(xml).Root;
            if ((root != null) && (root.Name.LocalName == "error"))
            {
                throw new LinkedInException((string)root.Element("message"));
            }
        }
    }
}
