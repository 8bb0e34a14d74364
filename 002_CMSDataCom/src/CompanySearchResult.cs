using System.Runtime.Serialization;


namespace CMS.DataCom
{
    /// <summary>
    /// Represents a Datacom Company - basic info.
    /// </summary>
    [DataContract(Name = "com.jigsaw.api.searchget.model.CompanyBasic")]
    public class CompanySearchResult
    {
        #region Properties

        /// <summary>
        /// The Jigsaw company id.
        /// </summary>
        [DataMember(Name = "companyId")]
        public long CompanyId
        {
            get;
            set;
        }


        /// <summary>
        /// The company’s name.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name
        {
            get;
            set;
        }


        /// <summary>
        /// Company headquarters street address (organization overall).
        /// </summary>
        [DataMember(Name = "address")]
        public string Address
        {
            get;
            set;
        }


        /// <summary>
        /// Company headquarters city.
        /// </summary>
        [DataMember(Name = "city")]
        public string City
        {
            get;
            set;
        }


        /// <summary>
        /// Company headquarters state.
        /// </summary>
        [DataMember(Name = "state")]
        public string State
        {
            get;
            set;
        }


        /// <summary>
        /// Company headquarters ZIP code.
        /// </summary>
        [DataMember(Name = "zip")]
        public string ZipCode
        {
            get;
            set;
        }


        /// <summary>
        /// Company headquarters country.
        /// </summary>
        [DataMember(Name = "country")]
        public string Country
        {
            get;
            set;
        }


        /// <summary>
        /// Active contact count.
        /// </summary>
        [DataMember(Name = "activeContacts")]
        public int? ActiveContactCount
        {
            get;
            set;
        }


        /// <summary>
        /// Returns true or false depending on whether the company has been graveyarded in Jigsaw or not. 
        /// </summary>
        [DataMember(Name = "graveyarded")]
        public bool? Graveyarded
        {
            get;
            set;
        }

        #endregion
    }
}
