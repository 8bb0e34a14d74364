using System;
using System.Net.Mail;
using System.Threading.Tasks;

using CMS.Core;
using CMS.DataEngine;

namespace CMS.EmailEngine
{
    /// <summary>
    /// Sends e-mail messages through the SMTP server named by the CMSSMTPServer setting ("host" or "host:port"), from the
    /// address of the CMSNoreplyEmailAddress setting.
    /// </summary>
    public class MessageService
    {
        #region "Variables"

        private readonly IEventLogService mEventLogService;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="eventLogService">Event log that gets the failures</param>
        public MessageService(IEventLogService eventLogService)
        {
            mEventLogService = eventLogService;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Creates the message from the no-reply address.
        /// </summary>
        /// <param name="recipients">Recipient addresses separated by semicolons</param>
        /// <param name="subject">Subject</param>
        /// <param name="body">HTML body</param>
        public EmailMessage CreateEmailMessage(string recipients, string subject, string body)
        {
            return new EmailMessage { From = SettingsKeyInfoProvider.GetValue("CMSNoreplyEmailAddress"), Recipients = recipients, Subject = subject, Body = body };
        }


        /// <summary>
        /// Sends the message; a failure is logged into the event log.
        /// </summary>
        /// <param name="recipients">Recipient addresses separated by semicolons</param>
        /// <param name="subject">Subject</param>
        /// <param name="body">HTML body</param>
        public async Task SendEmailAsync(string recipients, string subject, string body)
        {
            var message = CreateEmailMessage(recipients, subject, body);
            try
            {
                var server = (SettingsKeyInfoProvider.GetValue("CMSSMTPServer") ?? "").Split(':');
                using (var client = new SmtpClient(server[0], (server.Length > 1) ? int.Parse(server[1]) : 25))
                using (var mail = new MailMessage { From = new MailAddress(message.From), Subject = message.Subject, Body = message.Body, IsBodyHtml = true })
                {
                    mail.To.Add(message.Recipients.Replace(';', ','));
                    await client.SendMailAsync(mail);
                }
            }
            catch (Exception ex)
            {
                mEventLogService.LogError("MessageService", "SENDEMAIL", ex.Message, 0);
            }
        }

        #endregion
    }
}
