using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace CMS.DataCom
{
    /// <summary>
    /// Represents filter criteria for Contact/Company finder.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Filter
    {
        /// <summary>
        /// Country filter - a full country name or abbreviation.
        /// </summary>
        [DataMember(Name = "country")]
        public List<string> Country
        {
            get;
            set;
        }


        /// <summary>
        /// State filter - a full state name or "RU" for states without state codes (e.g., "CA", "California", or "RU").
        /// </summary>
        [DataMember(Name = "state")]
        public List<string> State
        {
            get;
            set;
        }


        /// <summary>
        /// Metro Area filter - Jigsaw (not CBSA - Core Based Statistical Areas) Metropolitan Statistical Area name, as returned from Zip lookup(e.g., "Los Angeles - Long Beach").
        /// </summary>
        [DataMember(Name = "metroArea")]
        public List<string> MetroArea
        {
            get;
            set;
        }


        /// <summary>
        /// Area Code filter - North American Numbering Plan telephony area code, three-digit districts assigned to specific geographic regions within telephone numbering plan areas (e.g., "415-510", "415", "510").
        /// </summary>
        [DataMember(Name = "areaCode")]
        public List<string> AreaCode
        {
            get;
            set;
        }


        /// <summary>
        /// Zip Code filter - USPS Zip+4, 5-digit Zip, or Zip+9 (e.g., "12345-6789", "12345", "123456789").
        /// </summary>
        [DataMember(Name = "zipCode")]
        public List<string> ZipCode
        {
            get;
            set;
        }


        /// <summary>
        /// Include graveyard filter.
        /// </summary>
        [DataMember(Name = "includeGraveyard")]
        public bool IncludeGraveyard
        {
            get;
            set;
        }


        /// <summary>
        /// Filter class constructor.
        /// </summary>
        public Filter()
        {
            Country = new List<string>();
            State = new List<string>();
            MetroArea = new List<string>();
            AreaCode = new List<string>();
            ZipCode = new List<string>();
            IncludeGraveyard = false;
        }
    }
}
