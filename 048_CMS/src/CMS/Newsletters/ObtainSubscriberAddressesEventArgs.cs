using System;
using System.Collections.Generic;

namespace CMS.Newsletters
{
    /// <summary>
    /// Arguments of the collection of the e-mail addresses of a subscriber.
    /// </summary>
    public class ObtainSubscriberAddressesEventArgs : EventArgs
    {
        /// <summary>Subscriber.</summary>
        public SubscriberInfo Subscriber { get; set; }


        /// <summary>Addresses collected.</summary>
        public ISet<string> Addresses { get; set; }


        /// <summary>True if the bounced e-mails are monitored.</summary>
        public bool MonitorBouncedEmails { get; set; }


        /// <summary>Number of bounces that stops the sending to an address.</summary>
        public int BouncedEmailsLimit { get; set; }
    }
}
