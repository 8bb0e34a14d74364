/*
 * Serves tag-name suggestions to script clients. The web method filters tags whose names start
 * with the prefix, optionally limits them to one group, and fetches up to count names in
 * alphabetical order. It returns the names HTML-decoded, wrapping any that contain a space in
 * double quotes.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;
using CMS.Helpers;

namespace CMS.Taxonomy
{
    [WebService(Namespace = "CMS.WebService")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ScriptService]
    public class TagSelectorService : System.Web.Services.WebService
    {
        /// <summary>
        /// Gets a tag list filtered by the specified prefix text.
        /// </summary>
        [WebMethod]
        [ScriptMethod]
        public string[] TagsAutoComplete(string prefixText, int count, string contextKey)
        {
            var query = new CMS.DataEngine.WhereCondition().WhereStartsWith("TagName", prefixText);

            // A null contextKey leaves the group filter off, so tags from every group can match.
            if (contextKey != null)
            {
                query.WhereEquals("TagGroupID", contextKey);
            }

            DataSet tags = (TagInfoProvider.GetTags().TopN(count).Column("TagName").Where(query)).OrderBy("TagName");

            if (!DataHelper.DataSourceIsEmpty(tags))
            {
                string[] tagNames = new string[tags.Tables[0].Rows.Count];
                for (int i = 0; i < tags.Tables[0].Rows.Count; i++)
                {
                    // The space test runs on the stored name before decoding, so a name such as
                    // red wine is returned as "red wine", with quotes.
                    if (tags.Tables[0].Rows[i]["TagName"].ToString().Contains(" "))
                    {
                        tagNames[i] = "\"" + HttpUtility.HtmlDecode(tags.Tables[0].Rows[i]["TagName"].ToString()) + "\"";
                    }
                    else
                    {
                        tagNames[i] = HttpUtility.HtmlDecode(tags.Tables[0].Rows[i]["TagName"].ToString());
                    }
                }

                return tagNames;
            }

            // When no rows match, callers receive null rather than an empty array.
            return null;
        }
    }
}
