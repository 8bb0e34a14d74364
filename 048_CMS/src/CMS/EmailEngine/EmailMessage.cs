namespace CMS.EmailEngine
{
    /// <summary>
    /// E-mail message.
    /// </summary>
    public class EmailMessage
    {
        /// <summary>
        /// Sender address.
        /// </summary>
        public string From
        {
            get;
            set;
        }


        /// <summary>
        /// Recipient addresses separated by semicolons.
        /// </summary>
        public string Recipients
        {
            get;
            set;
        }


        /// <summary>
        /// Subject.
        /// </summary>
        public string Subject
        {
            get;
            set;
        }


        /// <summary>
        /// HTML body.
        /// </summary>
        public string Body
        {
            get;
            set;
        }
    }
}
