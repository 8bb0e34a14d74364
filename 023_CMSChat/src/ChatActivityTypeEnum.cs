namespace CMS.Chat
{
    /// <summary>
    /// Activity types for chat
    /// </summary>
    public enum ChatActivityTypeEnum
    {
        /// <summary>
        /// Used when a support chat request is initiated by the customer
        /// </summary>
        SupportRequest = 0,

        /// <summary>
        /// Used when a support chat request is made via the offline form
        /// </summary>
        OfflineFormSupportRequest = 1,

        /// <summary>
        /// Used when a chat initiated by an operator is accepted
        /// </summary>
        AcceptInitiatedChat = 2,

        /// <summary>
        /// Used when an automatically initiated chat is accepted
        /// </summary>
        AcceptAutomaticallyInitiatedChat = 3
    }
}
