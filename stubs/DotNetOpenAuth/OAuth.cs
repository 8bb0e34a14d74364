// Stand-in for DotNetOpenAuth (not served by any package registry): OAuth 1 request signing (HMAC-SHA1, RFC 5849).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DotNetOpenAuth.OAuth
{
    /// <summary>Builds the OAuth 1 Authorization header of a request.</summary>
    public static class OAuthSigner
    {
        public static string GetAuthorizationHeader(string method, Uri url, string consumerKey, string consumerSecret, string token, string tokenSecret, IDictionary<string, string> extra = null)
        {
            var oauth = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                { "oauth_consumer_key", consumerKey },
                { "oauth_nonce", Guid.NewGuid().ToString("N") },
                { "oauth_signature_method", "HMAC-SHA1" },
                { "oauth_timestamp", ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString() },
                { "oauth_version", "1.0" }
            };
            if (!string.IsNullOrEmpty(token))
            {
                oauth["oauth_token"] = token;
            }
            foreach (var item in extra ?? new Dictionary<string, string>())
            {
                oauth[item.Key] = item.Value;
            }

            var query = (url.Query.Length > 1 ? url.Query.Substring(1).Split('&') : new string[0]).Select(pair => pair.Split(new[] { '=' }, 2))
                        .Select(pair => new KeyValuePair<string, string>(Uri.UnescapeDataString(pair[0]), (pair.Length > 1) ? Uri.UnescapeDataString(pair[1]) : ""));
            var all = oauth.Concat(query).Select(item => Escape(item.Key) + "=" + Escape(item.Value)).OrderBy(item => item, StringComparer.Ordinal);
            string baseString = method.ToUpperInvariant() + "&" + Escape(url.GetLeftPart(UriPartial.Path)) + "&" + Escape(string.Join("&", all));

            using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(Escape(consumerSecret) + "&" + Escape(tokenSecret ?? ""))))
            {
                oauth["oauth_signature"] = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(baseString)));
            }

            return "OAuth " + string.Join(", ", oauth.Select(item => Escape(item.Key) + "=\"" + Escape(item.Value) + "\""));
        }


        private static string Escape(string value)
        {
            return Uri.EscapeDataString(value ?? "");
        }
    }
}
