using CMS.Base;

namespace CMS.Newsletters
{
    /// <summary>
    /// Arguments of the generation of the preview of an issue for a subscriber.
    /// </summary>
    public class GeneratePreviewEventArgs : CMSEventArgs
    {
        /// <summary>Subscriber of the preview.</summary>
        public SubscriberInfo Subscriber { get; set; }


        /// <summary>Issue.</summary>
        public IssueInfo Issue { get; set; }


        /// <summary>HTML of the preview.</summary>
        public string PreviewHtml { get; set; }
    }
}
