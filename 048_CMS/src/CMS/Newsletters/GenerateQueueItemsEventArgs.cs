using System.Collections.Generic;

using CMS.Base;

namespace CMS.Newsletters
{
    /// <summary>
    /// Arguments of the generation of the e-mail queue items of an issue.
    /// </summary>
    public class GenerateQueueItemsEventArgs : CMSEventArgs
    {
        /// <summary>Subscriber whose items are generated, null for all subscribers of the newsletter.</summary>
        public SubscriberInfo Subscriber { get; set; }


        /// <summary>Issue that is sent.</summary>
        public IssueInfo Issue { get; set; }


        /// <summary>Addresses that got an item already.</summary>
        public ISet<string> GeneratedEmails { get; set; }


        /// <summary>Tells the addresses that must get no e-mail.</summary>
        public IEmailAddressBlocker EmailAddressBlocker { get; set; }
    }
}
