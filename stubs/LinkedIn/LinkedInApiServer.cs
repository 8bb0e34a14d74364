// Stand-in for the LinkedIn API (a service that cannot be had here): answers on 127.0.0.1 the OAuth 1 request token,
// authorization (approved at once) and access token steps, and the company search over a companies file
// (<companies><company><id/><name/><website-url/></company>...</companies>). Calls without a known access token get 401.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Linq;

namespace LinkedIn.StandIn
{
    public class LinkedInApiServer : StandIns.ListenerServer
    {
        private readonly XElement[] mCompanies;
        private readonly ConcurrentDictionary<string, string> mCallbacks = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, bool> mAccessTokens = new ConcurrentDictionary<string, bool>();


        /// <param name="prefix">Address to listen on, e.g. http://127.0.0.1:18093/</param>
        /// <param name="companiesFile">Companies file</param>
        public LinkedInApiServer(string prefix, string companiesFile)
            : base(prefix)
        {
            mCompanies = XDocument.Load(companiesFile).Root.Elements("company").ToArray();
            Start();
        }


        protected override void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var oauth = Regex.Matches(request.Headers["Authorization"] ?? "", "(\\w+)=\"([^\"]*)\"").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => Uri.UnescapeDataString(m.Groups[2].Value));
            string path = request.Url.AbsolutePath;

            if (path.EndsWith("/uas/oauth/requestToken"))
            {
                string token = NewToken();
                mCallbacks[token] = oauth.ContainsKey("oauth_callback") ? oauth["oauth_callback"] : "";
                Write(context.Response, 200, "oauth_token=" + token + "&oauth_token_secret=" + NewToken() + "&oauth_callback_confirmed=true", "text/plain");
            }
            else if (path.EndsWith("/uas/oauth/authorize"))
            {
                string token = request.QueryString["oauth_token"] ?? "";
                string callback;
                if (!mCallbacks.TryGetValue(token, out callback))
                {
                    Error(context, 401, "Unknown request token");
                    return;
                }
                context.Response.Redirect(callback + (callback.Contains("?") ? "&" : "?") + "oauth_token=" + token + "&oauth_verifier=" + NewToken());
            }
            else if (path.EndsWith("/uas/oauth/accessToken"))
            {
                string callback;
                if (!oauth.ContainsKey("oauth_token") || !oauth.ContainsKey("oauth_verifier") || !mCallbacks.TryRemove(oauth["oauth_token"], out callback))
                {
                    Error(context, 401, "Unknown request token");
                    return;
                }
                string token = NewToken();
                mAccessTokens[token] = true;
                Write(context.Response, 200, "oauth_token=" + token + "&oauth_token_secret=" + NewToken(), "text/plain");
            }
            else if (path.Contains("/v1/company-search"))
            {
                if (!oauth.ContainsKey("oauth_token") || !mAccessTokens.ContainsKey(oauth["oauth_token"]))
                {
                    Error(context, 401, "Invalid access token");
                    return;
                }
                string keywords = request.QueryString["keywords"] ?? "";
                int start = int.Parse(request.QueryString["start"] ?? "0");
                int count = int.Parse(request.QueryString["count"] ?? "10");
                var found = mCompanies.Where(company => ((string)company.Element("name")).IndexOf(keywords, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
                var page = found.Skip(start).Take(count).ToList();
                var reply = new XElement("company-search", new XElement("companies", new XAttribute("total", found.Count), new XAttribute("count", page.Count), new XAttribute("start", start), page));
                Write(context.Response, 200, reply.ToString(), "text/xml");
            }
            else
            {
                Error(context, 404, "Unknown resource");
            }
        }


        private static string NewToken()
        {
            return Guid.NewGuid().ToString("N");
        }


        private static void Error(HttpListenerContext context, int status, string message)
        {
            Write(context.Response, status, new XElement("error", new XElement("status", status), new XElement("message", message)).ToString(), "text/xml");
        }
    }
}
