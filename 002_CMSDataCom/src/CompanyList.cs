using System.Collections.Generic;
using System.Runtime.Serialization;


namespace CMS.DataCom
{
    /// <summary>
    /// List of Datacom Company.
    /// </summary>
    [DataContract(Name = "com.jigsaw.api.searchget.model.CompanyList")]
    public class CompanyList
    {
        /// <summary>
        /// Companies.
        /// </summary>
        [DataMember(Name = "companies")]
        public List<Company> Companies
        {
            get;
            set;
        }
    }
}
