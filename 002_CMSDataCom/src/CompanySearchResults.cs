using System.Collections.Generic;
using System.Runtime.Serialization;


namespace CMS.DataCom
{
    /// <summary>
    /// Represents the Datacom company search results.
    /// </summary>
    [DataContract(Name = "com.jigsaw.api.searchget.model.CompanyBasicList")]
    public class CompanySearchResults
    {
        /// <summary>
        /// Gets or sets the total number of results hits across all pages.
        /// </summary>
        [DataMember(Name = "totalHits")]
        public long TotalHits
        {
            get;
            set;
        }


        /// <summary>
        /// The companies.
        /// </summary>
        [DataMember(Name = "companies")]
        public List<CompanySearchResult> Results
        {
            get;
            set;
        }
    }
}
