using System;
using System.Runtime.Serialization;


namespace CMS.DataCom
{
    /// <summary>
    /// Represents a Datacom Company.
    /// </summary>
    [Serializable]
    [DataContract(Name = "com.jigsaw.api.searchget.model.Company")]
    public class Company
    {
        #region Properties

        /// <summary>
        /// Company id.
        /// </summary>
        [Display("{$datacom.company.companyid$}")]
        [DataMember(Name = "companyId")]
        public long CompanyId
        {
            get;
            set;
        }


        /// <summary>
        /// The operational name of the company (i.e., Jigsaw Companies Inc., not Jigsaw Companies Incorporated).
        /// </summary>
        [DataMember(Name = "name")]
        [Display("{$datacom.company.name$}")]
        public string Name
        {
            get;
            set;
        }


        /// <summary>
        /// The company’s phone number, in a structured E.164 format.
        /// </summary>
        [DataMember(Name = "phone")]
        [Display("{$datacom.company.phone$}")]
        public string Phone
        {
            get;
            set;
        }


        /// <summary>
        /// The public-facing company website in raw text format, not a clickable link.
        /// </summary>
        [DataMember(Name = "website")]
        [Display("{$datacom.company.website$}")]
        public string Website
        {
            get;
            set;
        }


        /// <summary>
        /// The stock symbol of a public company.
        /// </summary>
        [Display("{$datacom.company.stocksymbol$}")]
        [DataMember(Name = "stockSymbol")]
        public string StockSymbol
        {
            get;
            set;
        }


        /// <summary>
        /// The stock exchange of a public company (e.g., NASDAQ, NYSE, AMEX).
        /// </summary>
        [DataMember(Name = "stockExchange")]
        [Display("{$datacom.company.stockexchange$}")]
        public string StockExchange
        {
            get;
            set;
        }


        /// <summary>
        /// Ownership (i.e., whether the company is publicly traded or privately held). 
        /// </summary>
        [DataMember(Name = "ownership")]
        [Display("{$datacom.company.ownership$}")]
        public string Ownership
        {
            get;
            set;
        }


        /// <summary>
        /// Fortune 500 rank (the company's rank in Fortune’s top 500 largest public companies).
        /// </summary>
        [DataMember(Name = "fortuneRank")]
        [Display("{$datacom.company.fortunerank$}")]
        public int? FortuneRank
        {
            get;
            set;
        }


        /// <summary>
        /// Employee count (the number of employees working for a company, for a specific function in a department, or for a specific contact).
        /// </summary>
        [DataMember(Name = "employeeCount")]
        [Display("{$datacom.company.employeecount$}")]
        public int? EmployeeCount
        {
            get;
            set;
        }


        /// <summary>
        /// The range of total number of employees working for a company (e.g., 1-9, 2500+).
        /// </summary>
        [DataMember(Name = "employeeRange")]
        [Display("{$datacom.company.employeerange$}")]
        public string EmployeeRange
        {
            get;
            set;
        }


        /// <summary>
        /// Revenue (in Dollars).
        /// </summary>
        [DataMember(Name = "revenue")]
        [Display("{$datacom.company.revenue$}")]
        public decimal? Revenue
        {
            get;
            set;
        }


        /// <summary>
        /// The range of total revenue of a company.
        /// </summary>
        [DataMember(Name = "revenueRange")]
        [Display("{$datacom.company.revenuerange$}")]
        public string RevenueRange
        {
            get;
            set;
        }


        /// <summary>
        /// First (highest-priority) industry.
        /// </summary>
        [DataMember(Name = "industry1")]
        [Display("{$datacom.company.industry1$}")]
        public string Industry1
        {
            get;
            set;
        }


        /// <summary>
        /// Second (highest-priority) industry.
        /// </summary>
        [DataMember(Name = "industry2")]
        [Display("{$datacom.company.industry2$}")]
        public string Industry2
        {
            get;
            set;
        }


        /// <summary>
        /// Third (highest-priority) industry.
        /// </summary>
        [DataMember(Name = "industry3")]
        [Display("{$datacom.company.industry3$}")]
        public string Industry3
        {
            get;
            set;
        }


        /// <summary>
        /// First (highest-priority) sub-industry.
        /// </summary>
        [DataMember(Name = "subIndustry1")]
        [Display("{$datacom.company.subindustry1$}")]
        public string SubIndustry1
        {
            get;
            set;
        }


        /// <summary>
        /// Second (highest-priority) subindustry.
        /// </summary>
        [DataMember(Name = "subIndustry2")]
        [Display("{$datacom.company.subindustry2$}")]
        public string SubIndustry2
        {
            get;
            set;
        }


        /// <summary>
        /// Third (highest-priority) sub-industry.
        /// </summary>
        [DataMember(Name = "subIndustry3")]
        [Display("{$datacom.company.subindustry3$}")]
        public string SubIndustry3
        {
            get;
            set;
        }


        /// <summary>
        /// Standard Industry Code (SICs) assigned to companies.
        /// </summary>
        [Display("{$datacom.company.siccode$}")]
        [DataMember(Name = "sicCode")]
        public string SicCode
        {
            get;
            set;
        }


        /// <summary>
        /// Company headquarters street address.
        /// </summary>
        [DataMember(Name = "address")]
        [Display("{$datacom.company.address$}")]
        public string Address
        {
            get;
            set;
        }


        /// <summary>
        /// Company headquarters city.
        /// </summary>
        [DataMember(Name = "city")]
        [Display("{$datacom.company.city$}")]
        public string City
        {
            get;
            set;
        }


        /// <summary>
        /// Company headquarters state.
        /// </summary>
        [DataMember(Name = "state")]
        [Display("{$datacom.company.state$}")]
        public string State
        {
            get;
            set;
        }


        /// <summary>
        /// Company headquarters ZIP code.
        /// </summary>
        [DataMember(Name = "zip")]
        [Display("{$datacom.company.zip$}")]
        public string ZipCode
        {
            get;
            set;
        }


        /// <summary>
        /// Company headquarters country.
        /// </summary>
        [Display("{$datacom.company.country$}")]
        [DataMember(Name = "country")]
        public string Country
        {
            get;
            set;
        }


        /// <summary>
        /// A count of active contacts in the Jigsaw database associated with the company.
        /// </summary>
        [DataMember(Name = "activeContacts")]
        [Display("{$datacom.company.activecontacts$}")]
        public int? ActiveContactCount
        {
            get;
            set;
        }


        /// <summary>
        /// Data creation date.
        /// </summary>
        [Display("{$datacom.company.creationdatetime$}")]
        public DateTime? CreationDateTime
        {
            get
            {
                if (String.IsNullOrEmpty(creationDateTimeText))
                {
                    return null;
                }

                return DateTimeParser.Parse(creationDateTimeText);
            }
        }


        [DataMember(Name = "createdOn")]
        public string creationDateTimeText;


        /// <summary>
        /// Link to the company record in Jigsaw.
        /// </summary>
        [DataMember(Name = "linkInJigsaw")]
        [Display("{$datacom.company.linkinjigsaw$}")]
        public string LinkInJigsaw
        {
            get;
            set;
        }


        /// <summary>
        /// Returns true or false depending on whether the company has been graveyarded in Jigsaw or not. 
        /// </summary>
        [DataMember(Name = "graveyarded")]
        [Display("{$datacom.company.graveyarded$}")]
        public bool? Graveyarded
        {
            get;
            set;
        }


        /// <summary>
        /// Last modified date.
        /// </summary>
        [Display("{$datacom.company.lastmodificationdatetime$}")]
        public DateTime? LastModificationDateTime
        {
            get
            {
                if (String.IsNullOrEmpty(lastModificationDateTimeText))
                {
                    return null;
                }

                return DateTimeParser.Parse(lastModificationDateTimeText);
            }
        }


        [DataMember(Name = "updatedDate")]
        public string lastModificationDateTimeText;


        /// <summary>
        /// Latest wiki text.
        /// </summary>
        [Display("{$datacom.company.currentwikitext$}")]
        [DataMember(Name = "currentWiki")]
        public string CurrentWikiText
        {
            get;
            set;
        }


        /// <summary>
        /// The URL of latest logo.
        /// </summary>
        [DataMember(Name = "currentLogo")]
        [Display("{$datacom.company.currentlogourl$}")]
        public string CurrentLogoUrl
        {
            get;
            set;
        }

        #endregion
    }
}
