namespace CMS.SocialMedia
{
    /// <summary>
    /// Represents a Google+ user.
    /// </summary>
    public class GooglePlusPerson
    {
        /// <summary>
        /// Name of a user.
        /// </summary>
        public string DisplayName
        {
            get;
            set;
        }


        /// <summary>
        /// Google+ profile URL.
        /// </summary>
        public string URL
        {
            get;
            set;
        }


        /// <summary>
        /// Google+ profile image URL.
        /// </summary>
        public string ImageURL
        {
            get;
            set;
        }


        /// <summary>
        /// Google+ user ID.
        /// </summary>
        public string UserID
        {
            get;
            set;
        }
        

        /// <summary>
        /// Constructor.
        /// </summary>
        public GooglePlusPerson(string displayName, string url, string imageURL, string userId)
        {
            // Values are stored as given. FindPerson and GetProfileInfo pass the display name,
            // profile URL, image URL and Google ID in this order.
            DisplayName = displayName;
            URL = url;
            ImageURL = imageURL;
            UserID = userId;
        }
    }
}
