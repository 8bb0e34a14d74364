namespace CMS.Newsletters
{
    /// <summary>
    /// Events of the newsletter sending.
    /// </summary>
    public static class NewsletterEvents
    {
        /// <summary>Generation of the e-mail queue items of an issue.</summary>
        public static readonly GenerateQueueItemsHandler GenerateQueueItems = new GenerateQueueItemsHandler();


        /// <summary>Collection of the e-mail addresses of a subscriber.</summary>
        public static readonly ObtainSubscriberAddressesHandler ObtainSubscriberAddresses = new ObtainSubscriberAddressesHandler();


        /// <summary>Generation of the preview of an issue for a subscriber.</summary>
        public static readonly GeneratePreviewHandler GeneratePreview = new GeneratePreviewHandler();
    }
}
