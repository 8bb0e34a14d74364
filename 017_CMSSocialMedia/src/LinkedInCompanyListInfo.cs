using System;
using System.Collections.Generic;
using System.Data;

using CMS.DataEngine;

namespace CMS.SocialMedia
{
    /// <summary>
    /// LinkedIn company list info.
    /// </summary>
    public class LinkedInCompanyListInfo : AbstractInfo<LinkedInCompanyListInfo>
    {
        #region "Variables" 

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "cms.linkedincompanylist";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(OBJECT_TYPE, InfoHelper.UNKNOWN_TYPEINFO);

        #endregion


        #region "Properties" 

        /// <summary>
        /// Codename of the column holding the information about the object's display name.
        /// </summary> 
        protected override string DisplayNameColumn
        {
            get
            {
                // The display name comes from the CompanyName column filled by
                // LinkedInCompanyQuerySource.
                return "CompanyName";
            }
        }
        #endregion


        #region "Constructors" 

        /// <summary>
        /// Constructor. Expects object of type 'cms.linkedincompanylist'.
        /// </summary> 
        public LinkedInCompanyListInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor. Creates a new object from the given DataRow.
        /// </summary> 
        /// <param name="dr">Resulting data row</param>
        public LinkedInCompanyListInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }
        #endregion


        #region "Overriden methods"

        /// <summary>
        /// Get all column names of the object, separated by semicolon. Combines the base table's column names with additional columns.
        /// </summary>
        protected override List<string> GetColumnNames()
        {
            // These names must match the columns created in LinkedInCompanyQuerySource.GetData.
            return CombineColumnNames("CompanyID", "CompanyName", "CompanyUrl", "OpenTooltip", "SelectTooltip");
        }


        /// <summary>
        /// Gets the complete query over multiple database tables.
        /// </summary>
        protected override IDataQuery GetDataQueryInternal()
        {
            // Rows come from a LinkedIn company search through the query source, not from a
            // database table.
            return new DataQuery().WithSource(new LinkedInCompanyQuerySource());
        }
        #endregion
    }
}
