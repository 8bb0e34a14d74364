using System;

namespace CMS.SocialMedia
{
    /// <summary>
    /// Represents a Google+ action of a user.
    /// </summary>
    public class GooglePlusActivity
    {
        /// <summary>
        /// HTML content.
        /// </summary>
        public string Content
        {
            get;
            set;
        }


        /// <summary>
        /// Date.
        /// </summary>
        public DateTime Published
        {
            get;
            set;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        public GooglePlusActivity(string content, DateTime published)
        {
            // Values are stored as given, with no check or conversion; Published arrives already
            // parsed by GooglePlusProvider.
            Content = content;
            Published = published;
        }
    }
}
