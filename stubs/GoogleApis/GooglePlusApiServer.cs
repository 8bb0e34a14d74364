// Stand-in for the Google+ API and its authorization server (services that cannot be had here): answers on 127.0.0.1
// the authorization (approved at once with a new code), the token endpoint (authorization code and refresh token grants)
// and the Plus reads (activities, people search, person) over a data file
// (<plus><refreshToken/>...<person id displayName url image><activity published>content</activity>...</person>...</plus>).
// Reads without a known access token get 401.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml.Linq;

namespace GoogleApis.StandIn
{
    public class GooglePlusApiServer : StandIns.ListenerServer
    {
        private readonly XElement mData;
        private readonly ConcurrentDictionary<string, bool> mCodes = new ConcurrentDictionary<string, bool>();
        private readonly ConcurrentDictionary<string, bool> mRefreshTokens = new ConcurrentDictionary<string, bool>();
        private readonly ConcurrentDictionary<string, bool> mAccessTokens = new ConcurrentDictionary<string, bool>();


        /// <param name="prefix">Address to listen on, e.g. http://127.0.0.1:18094/</param>
        /// <param name="dataFile">Data file</param>
        public GooglePlusApiServer(string prefix, string dataFile)
            : base(prefix)
        {
            mData = XDocument.Load(dataFile).Root;
            foreach (var token in mData.Elements("refreshToken"))
            {
                mRefreshTokens[token.Value] = true;
            }
            Start();
        }


        protected override void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath.TrimEnd('/');

            if (path.EndsWith("/o/oauth2/auth"))
            {
                string code = NewToken();
                mCodes[code] = true;
                context.Response.Redirect(request.QueryString["redirect_uri"] + "?code=" + code);
            }
            else if (path.EndsWith("/o/oauth2/token"))
            {
                string body;
                using (var reader = new StreamReader(request.InputStream))
                {
                    body = reader.ReadToEnd();
                }
                var form = HttpUtility.ParseQueryString(body);
                bool known;
                bool granted = (form["grant_type"] == "authorization_code") ? mCodes.TryRemove(form["code"] ?? "", out known) : mRefreshTokens.ContainsKey(form["refresh_token"] ?? "");
                if (!granted)
                {
                    Json(context, 400, new { error = "invalid_grant" });
                    return;
                }
                string access = NewToken();
                mAccessTokens[access] = true;
                string refresh = (form["grant_type"] == "authorization_code") ? NewToken() : form["refresh_token"];
                mRefreshTokens[refresh] = true;
                Json(context, 200, new { access_token = access, refresh_token = refresh, token_type = "Bearer" });
            }
            else if (path.Contains("/plus/v1/people"))
            {
                string token = (request.Headers["Authorization"] ?? "").Replace("Bearer ", "");
                if (!mAccessTokens.ContainsKey(token))
                {
                    Json(context, 401, new { error = "invalid_token" });
                    return;
                }

                var parts = path.Substring(path.IndexOf("/plus/v1/people") + "/plus/v1/people".Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                var people = mData.Elements("person");
                if (parts.Length == 0)
                {
                    string query = request.QueryString["query"] ?? "";
                    Json(context, 200, new { items = people.Where(p => ((string)p.Attribute("displayName")).IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0).Select(Person).ToList() });
                    return;
                }

                var person = people.FirstOrDefault(p => (string)p.Attribute("id") == Uri.UnescapeDataString(parts[0]));
                if (person == null)
                {
                    Json(context, 404, new { error = "not_found" });
                }
                else if (parts.Length == 1)
                {
                    Json(context, 200, Person(person));
                }
                else
                {
                    Json(context, 200, new { items = person.Elements("activity").Select(a => new { published = (string)a.Attribute("published"), @object = new { content = a.Value } }).ToList() });
                }
            }
            else
            {
                Json(context, 404, new { error = "not_found" });
            }
        }


        private static object Person(XElement person)
        {
            return new { id = (string)person.Attribute("id"), displayName = (string)person.Attribute("displayName"), url = (string)person.Attribute("url"), image = new { url = (string)person.Attribute("image") } };
        }


        private static string NewToken()
        {
            return Guid.NewGuid().ToString("N");
        }


        private static void Json(HttpListenerContext context, int status, object value)
        {
            Write(context.Response, status, new JavaScriptSerializer().Serialize(value));
        }
    }
}
