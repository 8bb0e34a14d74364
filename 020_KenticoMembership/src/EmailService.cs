using System.Threading.Tasks;

using Microsoft.AspNet.Identity;

using CMS.Core;
using CMS.EmailEngine;


namespace Kentico.Membership
{
    /// <summary>
    /// Implements email service that can be used by ASP.NET Identity.
    /// </summary>
    public class EmailService : MessageService, IIdentityMessageService
    {
        /// <summary>
        /// Initializes a new instance of <see cref="EmailService"/> instance.
        /// </summary>
        public EmailService() : this(Service.Resolve<IEventLogService>())
        {
        }


        /// <summary>
        /// Initializes a new instance of <see cref="EmailService"/> instance.
        /// </summary>
        /// <param name="eventLogService"><see cref="IEventLogService"/> service to log events to Kentico event log.</param>
        public EmailService(IEventLogService eventLogService) : base(eventLogService)
        {
        }


        /// <summary>
        /// Sends email. To and BCC fields are specified separated by semicolon (;).
        /// </summary>
        /// <param name="message">Message to send.</param>
        public Task SendAsync(IdentityMessage message)
        {
            // A null message completes at once without sending anything, so the caller sees
            // success.
            if (message==null)
            {
                return Task.CompletedTask;
            }

            // Destination may list several addresses separated by semicolons and is passed to the
            // base service unchanged.
            return SendEmailAsync(message.Destination, message.Subject, message.Body);
        }


        /// <summary>
        /// Creates new instance of <see cref="EmailMessage"/> class from information contained in <paramref name="message" />.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public EmailMessage CreateEmailMessage(IdentityMessage message)
        {
            // Unlike SendAsync, a null message throws here when Destination is read.
            return CreateEmailMessage(message.Destination, message.Subject, message.Body);
        }
    }
}
