using System.Collections.Generic;
using System.Runtime.Serialization;


namespace CMS.DataCom
{
    /// <summary>
    /// Represents Datacom Company contact structure (levels and departments).
    /// </summary>
    [DataContract(Name = "CompanyContactCount")]
    public class CompanyStructure
    {
        /// <summary>
        /// Datacom company id.
        /// </summary>
        [DataMember(Name = "id")]
        public int CompanyId
        {
            get;
            set;
        }


        /// <summary>
        /// Company detail URL.
        /// </summary>
        [DataMember(Name = "url")]
        public string Url
        {
            get;
            set;
        }


        /// <summary>
        /// Number of contacts stored in the database.
        /// </summary>
        [DataMember(Name = "contact_count")]
        public int? ContactCount
        {
            get;
            set;
        }


        /// <summary>
        /// Contact departments.
        /// </summary>
        [DataMember(Name = "departments")]
        public List<Department> Departments
        {
            get;
            set;
        }


        /// <summary>
        /// Contact levels.
        /// </summary>
        [DataMember(Name = "levels")]
        public List<Level> Levels
        {
            get;
            set;
        }
    }
}
