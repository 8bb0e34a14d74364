using CMS.DataEngine;

namespace CMS.Newsletters
{
    /// <summary>
    /// Provides the newsletter subscribers.
    /// </summary>
    public class SubscriberInfoProvider : AbstractInfoProvider<SubscriberInfo, SubscriberInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SubscriberInfoProvider()
            : base(SubscriberInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Returns the subscriber with the ID, null if there is none.
        /// </summary>
        /// <param name="subscriberId">Subscriber ID</param>
        public static SubscriberInfo GetSubscriberInfo(int subscriberId)
        {
            return ProviderObject.GetInfoById(subscriberId);
        }


        /// <summary>
        /// Updates the subscribers of the subscribed object: sets the full name, and the e-mail and names that are not null.
        /// </summary>
        /// <param name="subscriberType">Object type of the subscribed object</param>
        /// <param name="relatedId">ID of the subscribed object</param>
        /// <param name="fullName">Full name</param>
        /// <param name="email">E-mail (null to keep)</param>
        /// <param name="firstName">First name (null to keep)</param>
        /// <param name="lastName">Last name (null to keep)</param>
        public static void SynchronizeSubscriberInfomation(string subscriberType, int relatedId, string fullName, string email, string firstName, string lastName)
        {
            foreach (var subscriber in ProviderObject.GetObjectQuery().WhereEquals("SubscriberType", subscriberType).WhereEquals("SubscriberRelatedID", relatedId))
            {
                subscriber.SubscriberFullName = fullName;
                subscriber.SubscriberEmail = email ?? subscriber.SubscriberEmail;
                subscriber.SubscriberFirstName = firstName ?? subscriber.SubscriberFirstName;
                subscriber.SubscriberLastName = lastName ?? subscriber.SubscriberLastName;
                ProviderObject.SetInfo(subscriber);
            }
        }
    }
}
