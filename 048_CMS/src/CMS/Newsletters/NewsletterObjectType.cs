namespace CMS.Newsletters
{
    /// <summary>
    /// Object types of the newsletter objects.
    /// </summary>
    public static class NewsletterObjectType
    {
        /// <summary>
        /// Subscriber.
        /// </summary>
        public const string SUBSCRIBER = "newsletter.subscriber";


        /// <summary>
        /// Subscriber that is a user.
        /// </summary>
        public const string USER_SUBSCRIBER = "newsletter.usersubscriber";


        /// <summary>
        /// Subscriber that is a role.
        /// </summary>
        public const string ROLE_SUBSCRIBER = "newsletter.rolesubscriber";


        /// <summary>
        /// Subscriber that is a contact group.
        /// </summary>
        public const string CONTACT_GROUP_SUBSCRIBER = "newsletter.contactgroupsubscriber";


        /// <summary>
        /// Subscriber that is a contact.
        /// </summary>
        public const string CONTACT_SUBSCRIBER = "newsletter.contactsubscriber";
    }
}
