using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace CMS.DataCom
{
    /// <summary>
    /// Represents filter criteria for Contact finder.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ContactFilter : Filter
    {
        /// <summary>
        /// Company Jigsaw Id filter.
        /// </summary>
        [DataMember(Name = "companyId")]
        public int? CompanyId
        {
            get;
            set;
        }


        /// <summary>
        /// Title search filter.
        /// </summary>
        [DataMember(Name = "title")]
        public string Title
        {
            get;
            set;
        }


        /// <summary>
        /// Company name filter.
        /// </summary>
        [DataMember(Name = "companyName")]
        public string CompanyName
        {
            get;
            set;
        }


        /// <summary>
        /// Lastname search filter.
        /// </summary>
        [DataMember(Name = "lastname")]
        public string LastName
        {
            get;
            set;
        }


        /// <summary>
        /// Firstname search filter.
        /// </summary>
        [DataMember(Name = "firstname")]
        public string FirstName
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the contact levels to which results should be restricted.
        /// </summary>
        [DataMember(Name = "levels")]
        public List<string> Level
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the contact departments to which results should be restricted.
        /// </summary>
        [DataMember(Name = "departments")]
        public List<string> Department
        {
            get;
            set;
        }


        /// <summary>
        /// Contact filter - the user's email address.
        /// </summary>
        [DataMember(Name = "email")]
        public string Email
        {
            get;
            set;
        }


        /// <summary>
        /// ContactFilter class constructor.
        /// </summary>
        public ContactFilter()
        {
            Level = new List<string>();
            Department = new List<string>();
        }
    }
}
