using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace CMS.DataCom
{
    /// <summary>
    /// Represents filter criteria for Company finder.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CompanyFilter : Filter
    {
        /// <summary>
        /// Company id filter.
        /// </summary>
        [DataMember(Name = "companyId")]
        public long? CompanyId
        {
            get;
            set;
        }


        /// <summary>
        /// Company name filter.
        /// </summary>
        [DataMember(Name = "name")]
        public List<string> Name
        {
            get;
            set;
        }


        /// <summary>
        /// Industry filter.
        /// </summary>
        [DataMember(Name = "industry")]
        public List<string> Industry
        {
            get;
            set;
        }


        /// <summary>
        /// SubIndustry filter.
        /// </summary>
        [DataMember(Name = "subIndustry")]
        public List<string> Subindustry
        {
            get;
            set;
        }


        /// <summary>
        /// Employee count filter - the union of all criteria specified in this field is used for filtering (e.g., value "20-30,40-50,302" returns companies with 20 to 30 employees, 40 to 50 employees, and more than 302 employees).
        /// </summary>
        [DataMember(Name = "employees")]
        public List<string> EmployeeCount
        {
            get;
            set;
        }


        /// <summary>
        /// Company revenue filter - the union of all criteria specified in this field is used for filtering (e.g., value "1-200000000-300000000,40-50000000,>340000000000" returns companies with revenue between $200,000,000 and less than $300,000,000, revenue between $40,000,000 and less than $50,000,000 dollars, and revenue of more than $340,000,000,000). Assumes USD unless currency_unit is set.
        /// </summary>
        [DataMember(Name = "revenue")]
        public List<string> Revenue
        {
            get;
            set;
        }


        /// <summary>
        /// Ownership type filter.
        /// </summary>
        [DataMember(Name = "ownership")]
        public List<string> Ownership
        {
            get;
            set;
        }


        /// <summary>
        /// Website Type filter.
        /// </summary>
        [DataMember(Name = "websiteType")]
        public List<string> WebsiteType
        {
            get;
            set;
        }


        /// <summary>
        /// Fortune Rank filter.
        /// </summary>
        [DataMember(Name = "fortuneRank")]
        public int? FortuneRank
        {
            get;
            set;
        }


        /// <summary>
        /// CompanyFilter class constructor.
        /// </summary>
        public CompanyFilter()
        {
            Name = new List<string>();
            Industry = new List<string>();
            Subindustry = new List<string>();
            EmployeeCount = new List<string>();
            Revenue = new List<string>();
            Ownership = new List<string>();
            WebsiteType = new List<string>();
        }
    }
}
