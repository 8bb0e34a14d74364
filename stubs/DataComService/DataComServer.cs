// Stand-in for the company and contact data web API (REST, JSON). Listens on 127.0.0.1 at the base address the CMS setting
// CMSDataComApiUrl names and answers from the files of a data folder: contacts.json, companies.json and users.json
// (user name, password). Resources: searchContact.json and searchCompany.json (filters: equal values, any of the
// values joined with '|'; offset and pageSize), contacts/{ids}.json (a purchase is billing: with purchaseFlag, contacts not
// owned yet are answered unpaid, PURCHASE_LOW_POINTS), companies/{id}.json and user.json (no points). Requests with a user name check the password; errors are answered as
// the API does: status 403 with [{"errorCode":"LOGIN_FAIL"|"PURCHASE_LOW_POINTS","errorMsg":"...","httpStatusCode":403}].
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace DataComService
{
    /// <summary>
    /// Company data API stand-in.
    /// </summary>
    public class DataComServer : StandIns.ListenerServer
    {
        private static readonly string[] mPagingAndAccess = { "token", "offset", "pageSize", "purchaseFlag", "username", "password", "endUserId", "endOrgId", "includeGraveyard" };

        private readonly JavaScriptSerializer mSerializer = new JavaScriptSerializer();
        private readonly List<Dictionary<string, object>> mContacts;
        private readonly List<Dictionary<string, object>> mCompanies;
        private readonly List<Dictionary<string, object>> mUsers;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="url">Base address to listen on, e.g. http://127.0.0.1:8095/rest/</param>
        /// <param name="dataFolder">Folder with contacts.json, companies.json and users.json</param>
        public DataComServer(string url, string dataFolder)
            : base(url)
        {
            mContacts = Load(dataFolder, "contacts.json");
            mCompanies = Load(dataFolder, "companies.json");
            mUsers = Load(dataFolder, "users.json");
        }


        private List<Dictionary<string, object>> Load(string dataFolder, string fileName)
        {
            return ((object[])mSerializer.DeserializeObject(File.ReadAllText(Path.Combine(dataFolder, fileName)))).Cast<Dictionary<string, object>>().ToList();
        }


        protected override void Answer(HttpListenerContext context)
        {
            var query = context.Request.QueryString;
            string resource = context.Request.Url.AbsolutePath.Substring(context.Request.Url.AbsolutePath.IndexOf("/rest/", StringComparison.Ordinal) + 6);

            Dictionary<string, object> user = null;
            if (query["username"] != null)
            {
                user = mUsers.FirstOrDefault(u => ((string)u["username"] == query["username"]) && ((string)u["password"] == query["password"]));
                if (user == null)
                {
                    WriteError(context.Response, "LOGIN_FAIL", "Invalid user name or password.");
                    return;
                }
            }

            if (resource == "searchContact.json")
            {
                var contacts = Search(mContacts, query, query["includeGraveyard"] == "true" ? null : "graveyarded");
                WriteJson(context.Response, new Dictionary<string, object> { { "totalHits", contacts.Count }, { "contacts", Page(contacts, query) } });
            }
            else if (resource == "searchCompany.json")
            {
                var companies = Search(mCompanies, query, query["includeGraveyard"] == "true" ? null : "graveyarded");
                WriteJson(context.Response, new Dictionary<string, object> { { "totalHits", companies.Count }, { "companies", Page(companies, query) } });
            }
            else if (resource.StartsWith("contacts/", StringComparison.Ordinal))
            {
                GetContacts(context.Response, Ids(resource), query["purchaseFlag"] == "true");
            }
            else if (resource.StartsWith("companies/", StringComparison.Ordinal))
            {
                var companies = mCompanies.Where(c => Ids(resource).Contains(Convert.ToInt64(c["companyId"]))).ToList();
                WriteJson(context.Response, new Dictionary<string, object> { { "totalHits", companies.Count }, { "companies", companies } });
            }
            else if ((resource == "user.json") && (user != null))
            {
                WriteJson(context.Response, new Dictionary<string, object> { { "points", 0 } });
            }
            else
            {
                Write(context.Response, 404, "[{\"errorCode\":\"NOT_FOUND\",\"errorMsg\":\"Unknown resource.\",\"httpStatusCode\":404}]");
            }
        }


        /// <summary>
        /// Returns the contacts; a purchase of contacts not owned yet is billing and is answered unpaid.
        /// </summary>
        private void GetContacts(HttpListenerResponse response, List<long> ids, bool purchase)
        {
            var contacts = mContacts.Where(c => ids.Contains(Convert.ToInt64(c["contactId"]))).ToList();
            if (purchase && contacts.Any(c => !(bool)c["owned"]))
            {
                WriteError(response, "PURCHASE_LOW_POINTS", "Not enough points to buy the contacts.");
                return;
            }

            WriteJson(response, new Dictionary<string, object> { { "totalHits", contacts.Count }, { "contacts", contacts } });
        }


        /// <summary>
        /// Returns the items whose properties equal the filter values of the query (any of the values joined with '|', case ignored).
        /// </summary>
        private static List<Dictionary<string, object>> Search(List<Dictionary<string, object>> items, System.Collections.Specialized.NameValueCollection query, string graveyardProperty)
        {
            var result = items.Where(item => (graveyardProperty == null) || !IsGraveyarded(item, graveyardProperty));
            foreach (string name in query.AllKeys.Where(name => (name != null) && !mPagingAndAccess.Contains(name)))
            {
                var values = query[name].Split('|');
                string filterName = name;
                result = result.Where(item => item.ContainsKey(filterName) && values.Any(value => String.Equals(Convert.ToString(item[filterName]), value, StringComparison.OrdinalIgnoreCase)));
            }

            return result.ToList();
        }


        private static bool IsGraveyarded(Dictionary<string, object> item, string property)
        {
            object value;
            return item.TryGetValue(property, out value) && (value is bool ? (bool)value : !String.IsNullOrEmpty(value as string));
        }


        private static List<Dictionary<string, object>> Page(List<Dictionary<string, object>> items, System.Collections.Specialized.NameValueCollection query)
        {
            int offset = Int32.Parse(query["offset"] ?? "0");
            int pageSize = Int32.Parse(query["pageSize"] ?? "0");

            return items.Skip(offset).Take((pageSize > 0) ? pageSize : Int32.MaxValue).ToList();
        }


        private static List<long> Ids(string resource)
        {
            string ids = resource.Substring(resource.IndexOf('/') + 1).Replace(".json", "");

            return ids.Split(',').Select(Int64.Parse).ToList();
        }


        private void WriteJson(HttpListenerResponse response, object value)
        {
            Write(response, 200, mSerializer.Serialize(value));
        }


        private void WriteError(HttpListenerResponse response, string errorCode, string message)
        {
            Write(response, 403, mSerializer.Serialize(new[] { new Dictionary<string, object> { { "errorCode", errorCode }, { "errorMsg", message }, { "httpStatusCode", 403 } } }));
        }
    }
}
