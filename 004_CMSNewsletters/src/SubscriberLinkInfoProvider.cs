using CMS.DataEngine;

namespace CMS.Newsletters
{
    /// <summary>
    /// Class providing SubscriberLinkInfo management.
    /// </summary>
    public class SubscriberLinkInfoProvider : AbstractInfoProvider<SubscriberLinkInfo, SubscriberLinkInfoProvider>
    {
        #region "Public methods"

        /// <summary>
        /// Constructor.
        /// </summary>
        public SubscriberLinkInfoProvider()
            : base(SubscriberLinkInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Returns a query for all the SubscriberLinkInfo objects.
        /// </summary>
        public static ObjectQuery<SubscriberLinkInfo> GetSubscriberLinks()
        {
            return ProviderObject.GetSubscriberLinksInternal();
        }


        /// <summary>
        /// Returns SubscriberLinkInfo structure for specified subscriberLink.
        /// </summary>
        /// <param name="linkId">SubscriberLink id</param>
        /// <param name="subscriberId">Subscriber id</param>
        public static SubscriberLinkInfo GetSubscriberLinkInfo(int linkId, int subscriberId)
        {
            // Returns null when either ID is 0 or negative.
            return ProviderObject.GetSubscriberLinkInfoInternal(linkId, subscriberId);
        }


        /// <summary>
        /// Returns informations about all links of given subscriber.
        /// </summary>
        /// <param name="subscriberId">Subscriber id</param>
        public static InfoDataSet<SubscriberLinkInfo> GetLinks(int subscriberId)
        {
            // IDs of 0 or less give null instead of an empty set, so callers must check for null.
            if (subscriberId <= 0)
            {
                return null;
            }

            return ProviderObject.GetSubscriberLinksInternal()
                                 .WhereEquals("SubscriberID", subscriberId)
                                 .TypedResult;
        }


        /// <summary>
        /// Returns informations about all subscribers for given link.
        /// </summary>
        /// <param name="linkId">Link id</param>
        public static InfoDataSet<SubscriberLinkInfo> GetSubscribers(int linkId)
        {
            // Same as GetLinks: an ID of 0 or less gives null, not an empty result.
            if (linkId <= 0)
            {
                return null;
            }

            return ProviderObject.GetSubscriberLinksInternal()
                                 .WhereEquals("LinkID", linkId)
                                 .TypedResult;            
        }


        /// <summary>
        /// Sets (updates or inserts) specified SubscriberLinkInfo object.
        /// </summary>
        /// <param name="infoObj">SubscriberLink object.</param>
        public static void SetSubscriberLinkInfo(SubscriberLinkInfo infoObj)
        {
            ProviderObject.SetSubscriberLinkInfoInternal(infoObj);
        }


        /// <summary>
        /// Deletes specified SubscriberLinkInfo object.
        /// </summary>
        /// <param name="linkId">Subscriber Link id</param>
        /// <param name="subscriberId">Subscriber id</param>
        public static void DeleteSubscriberLinkInfo(int linkId, int subscriberId)
        {
            // If the pair is not found or an ID is 0 or less, infoObj is null and that null is
            // passed on to the delete below.
            SubscriberLinkInfo infoObj = GetSubscriberLinkInfo(linkId, subscriberId);
            ProviderObject.DeleteSubscriberLinkInfoInternal(infoObj);
        }


        /// <summary>
        /// Deletes specified SubscriberLinkInfo object.
        /// </summary>
        /// <param name="infoObj">SubscriberLink object.</param>
        public static void DeleteSubscriberLinkInfo(SubscriberLinkInfo infoObj)
        {
            ProviderObject.DeleteSubscriberLinkInfoInternal(infoObj);
        }


        /// <summary>
        /// Deletes SubscriberLinkInfo objects using the specified where condition.
        /// </summary>
        /// <param name="where">Where condition.</param>
        public static void DeleteSubscriberLinkInfos(string where)
        {
            // The where text is handed on as a condition for a bulk delete; an empty condition may
            // match every record.
            ProviderObject.DeleteSubscriberLinkInfosInternal(where);
        }
        #endregion


        #region "Internal methods"

        /// <summary>
        /// Returns a query for all the SubscriberLinkInfo objects.
        /// </summary>
        protected virtual ObjectQuery<SubscriberLinkInfo> GetSubscriberLinksInternal()
        {
            // Every public reader goes through this method, so an override here changes all of
            // their results.
            return GetObjectQuery();
        }


        /// <summary>
        /// Returns SubscriberLinkInfo structure for specified subscriberLink.
        /// </summary>
        /// <param name="linkId">SubscriberLink id</param>
        /// <param name="subscriberId">Subscriber id</param>
        protected virtual SubscriberLinkInfo GetSubscriberLinkInfoInternal(int linkId, int subscriberId)
        {
            // Zero or negative IDs return null without querying the database.
            if (linkId <= 0 || subscriberId <= 0)
            {
                return null;
            }

            // The query is implicitly converted to one object; for a link and subscriber pair with
            // no record the result is null.
            return GetObjectQuery()
                .WhereEquals("SubscriberID", subscriberId)
                .WhereEquals("LinkID", linkId);
        }


        /// <summary>
        /// Sets (updates or inserts) specified SubscriberLinkInfo object.
        /// </summary>
        /// <param name="infoObj">SubscriberLink object.</param>
        protected virtual void SetSubscriberLinkInfoInternal(SubscriberLinkInfo infoObj)
        {
            // SetInfo chooses update or insert, presumably by whether the object already has an
            // ID.
            SetInfo(infoObj);
        }


        /// <summary>
        /// Deletes specified SubscriberLinkInfo object.
        /// </summary>
        /// <param name="infoObj">SubscriberLink object.</param>
        protected virtual void DeleteSubscriberLinkInfoInternal(SubscriberLinkInfo infoObj)
        {
            DeleteInfo(infoObj);
        }


        /// <summary>
        /// Deletes SubscriberLinkInfo objects using the specified where condition.
        /// </summary>
        /// <param name="where">Where condition.</param>
        protected virtual void DeleteSubscriberLinkInfosInternal(string where)
        {
            // Removes matching rows in bulk; individual objects are not loaded, so per-object
            // delete logic in DeleteObject is not run.
            DeleteData(where);
        }
        #endregion
    }
}
