namespace CMS.SocialMedia
{
    /// <summary>
    /// Represents a LinkedIn company.
    /// </summary>
    public class LinkedInCompany
    {
        /// <summary>
        /// LinkedIn company ID.
        /// </summary>
        public string ID
        {
            get;
            set;
        }


        /// <summary>
        /// Name of a LinkedIn company.
        /// </summary>
        public string Name
        {
            get;
            set;
        }


        /// <summary>
        /// LinkedIn company URL.
        /// </summary>
        public string Url
        {
            get;
            set;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">LinkedIn company ID.</param>
        /// <param name="name">LinkedIn company name.</param>
        /// <param name="url">LinkedIn company's URL.</param>
        public LinkedInCompany(string id, string name, string url)
        {
            ID = id;
            Name = name;
            Url = url;
        }
    }
}
