using CMS.DataEngine;

namespace CMS.Newsletters
{
    /// <summary>
    /// Provides the newsletter issues and their e-mails.
    /// </summary>
    public class IssueInfoProvider : AbstractInfoProvider<IssueInfo, IssueInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public IssueInfoProvider()
            : base(IssueInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Returns the body of the issue's e-mail for the subscriber: the issue text with the subscriber macros {%FirstName%},
        /// {%LastName%} and {%Email%} resolved when <paramref name="resolveMacros"/> is set.
        /// </summary>
        /// <param name="issue">Issue</param>
        /// <param name="newsletter">Newsletter of the issue</param>
        /// <param name="template">E-mail template (none here: the issue text is the whole body)</param>
        /// <param name="subscriber">Subscriber</param>
        /// <param name="resolveMacros">If true, the subscriber macros are resolved</param>
        /// <param name="siteName">Site name</param>
        /// <param name="contact">Contact of the subscriber (none here)</param>
        /// <param name="variant">Issue variant (none here)</param>
        /// <param name="culture">Culture (none here)</param>
        public static string GetEmailBody(IssueInfo issue, NewsletterInfo newsletter, object template, SubscriberInfo subscriber, bool resolveMacros, string siteName, object contact, object variant, string culture)
        {
            string body = issue.IssueText;
            if (resolveMacros && (subscriber != null))
            {
                body = body.Replace("{%FirstName%}", subscriber.SubscriberFirstName).Replace("{%LastName%}", subscriber.SubscriberLastName).Replace("{%Email%}", subscriber.SubscriberEmail);
            }

            return body;
        }
    }
}
