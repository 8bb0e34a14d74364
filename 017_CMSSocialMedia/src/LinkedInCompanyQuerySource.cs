using System;
using System.Collections.Generic;
using System.Data;

using CMS.Base;
using CMS.DataEngine;
using CMS.Helpers;

namespace CMS.SocialMedia
{
    /// <summary>
    /// LinkedIn company query source.
    /// </summary>
    public class LinkedInCompanyQuerySource : DataQuerySource
    {
        #region "Public methods"

        /// <summary>
        /// Gets the name of the data source.
        /// </summary>
        protected override string GetDataSourceName()
        {
            // A new GUID on each call gives every data source name a distinct value.
            return "LinkedIn|" + Guid.NewGuid();
        }


        /// <summary>
        /// Gets the companies.
        /// </summary>
        /// <param name="parameters">Data query source parameters.</param>
        /// <returns>Dataset containing companies</returns> 
        public override DataSet GetData(DataQuerySourceParameters parameters)
        {
            DataQuerySettings settings = parameters.Settings;

            int maxRecords = parameters.MaxRecords;
            int offset = parameters.Offset;

            // Expand the parameters for the code search
            var data = settings.Parameters;
            // Macros in the where condition are resolved before the search text is cut out of it.
            string where = data.Expand(settings.WhereCondition);

            // Get data
            int totalRecords = 0;
            DataSet dsData = GetData(where, offset, maxRecords, ref totalRecords);

            parameters.TotalRecords = totalRecords;

            return dsData;
        }
        #endregion


        #region "Other methods"

        /// <summary>
        /// Returns companies.
        /// </summary>
        private DataSet GetData(string where, int offset, int maxRecords, ref int totalRecords)
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();

            // Create columns
            dt.Columns.Add("CompanyID");
            dt.Columns.Add("CompanyName");
            dt.Columns.Add("CompanyUrl");
            dt.Columns.Add("OpenTooltip");
            dt.Columns.Add("SelectTooltip");
            ds.Tables.Add(dt);

            // Filter error  
            if (where != null)
            {
                // The search text is taken from between the first and last '%'. For example,
                // "CompanyName LIKE N'%acme%'" gives "acme". A condition with fewer than
                // two '%' signs returns no rows.
                int start = where.IndexOfCSafe("%");
                int end = where.LastIndexOfCSafe("%");

                if (end <= start)
                {
                    return ds;
                }

                string filter = where.Substring(start + 1, end - start - 1);

                List<LinkedInCompany> companies = LinkedInProvider.SearchCompany(filter, offset, maxRecords);

                if (companies != null) 
                {
                    // SearchCompany sizes the list to the total LinkedIn reports, so Capacity
                    // carries the overall match count used for paging, while Count holds only this
                    // page.
                    totalRecords = companies.Capacity;

                    // Row indexes run from 0 to the page size. With offset 20, maxRecords 10 and 7
                    // companies, items 0 to 6 are read.
                    for (int i = offset; (i < offset + maxRecords) && (i < offset + companies.Count); i++)
                    {
                        DataRow dr = dt.NewRow();
                        int index = i - offset;

                        string url = companies[index].Url;

                        if (!string.IsNullOrEmpty(url) && !url.StartsWithCSafe("http"))
                        {
                            url = "http://" + url;
                        }

                        string tooltipOpen = ResHelper.GetString("general.open", null, true) + " " + url;
                        string tooltipSelect = ResHelper.GetString("general.select", null, true) + " " + companies[index].Name;

                        // Add row
                        dr.ItemArray = new object[]
                        {
                            companies[index].ID,
                            companies[index].Name,
                            url,
                            tooltipOpen,
                            tooltipSelect
                        };

                        dt.Rows.Add(dr);
                    }
                }
            }

            return ds;
        }
        #endregion
    }
}
