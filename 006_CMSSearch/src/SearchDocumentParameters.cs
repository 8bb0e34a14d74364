using System;

using CMS.DataEngine;

namespace CMS.Search
{
    /// <summary>
    /// Contains Search document parameters
    /// </summary>
    public class SearchDocumentParameters
    {
        /// <summary>
        /// Both defaults hold the same marker string that stands for "any" site or culture, so
        /// documents without an explicit site or culture match every site and every culture.
        /// </summary>
        private string mSiteName = "invariantifieldivaluei";
        private string mCulture = "invariantifieldivaluei";


        /// <summary>
        /// Search index which is applied on the document
        /// </summary>
        public ISearchIndexInfo Index
        {
            get;
            set;
        }


        /// <summary>
        /// Search document type
        /// </summary>
        public string Type
        {
            get;
            set;
        }


        /// <summary>
        /// Document Id. <see cref="SearchDocumentInfo.Id"/> is considered as a unique document identifier within one index.
        /// </summary>
        public string Id
        {
            // Id must be unique within one index; two documents with the same Id in the same index
            // identify the same document.
            get;
            set;
        }


        /// <summary>
        /// Document created date. First version created date in case of the Pages.
        /// </summary>
        public DateTime Created
        {
            get;
            set;
        }


        /// <summary>
        /// Specifies where search documents is available
        /// </summary>
        public string SiteName
        {
            get
            {
                return mSiteName;
            }
            set
            {
                // The value is stored as given. Assigning null replaces the "any" marker rather
                // than restoring it.
                mSiteName = value;
            }
        }


        /// <summary>
        /// Specifies where search documents is available
        /// </summary>
        public string Culture
        {
            get
            {
                return mCulture;
            }
            set
            {
                mCulture = value;
            }
        }
    }
}
