using System.Data;
using System.Linq;

using CMS.DataEngine;

namespace CMS.Newsletters
{
    /// <summary>
    /// Provides the subscriptions of the subscribers to the newsletters (table Newsletter_SubscriberNewsletter).
    /// </summary>
    public static class SubscriberNewsletterInfoProvider
    {
        /// <summary>
        /// Returns the subscriptions, each row with the NewsletterID and the columns of the subscriber.
        /// </summary>
        /// <param name="where">Where condition</param>
        /// <param name="orderBy">Order by expression</param>
        /// <param name="topN">Number of rows, -1 or 0 for all</param>
        /// <param name="columns">Selected columns, null or empty for all</param>
        public static DataSet GetSubscriptions(string where, string orderBy, int topN, string columns)
        {
            string query = "SELECT " + (string.IsNullOrEmpty(columns) ? "*" : string.Join(", ", columns.Split(',').Select(column => BaseInfo.Identifier(column.Trim()))))
                + " FROM (SELECT Newsletter_SubscriberNewsletter.NewsletterID, Newsletter_Subscriber.* FROM Newsletter_SubscriberNewsletter JOIN Newsletter_Subscriber ON Newsletter_Subscriber.SubscriberID = Newsletter_SubscriberNewsletter.SubscriberID) AS Subscriptions"
                + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where)
                + (string.IsNullOrEmpty(orderBy) ? "" : " ORDER BY " + orderBy)
                + ((topN > 0) ? " LIMIT " + topN : "");

            return ConnectionHelper.ExecuteQuery(query, null);
        }
    }
}
