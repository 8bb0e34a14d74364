using System.Data;

using CMS.DataEngine;
using CMS.Helpers;

namespace CMS.SiteProvider
{
    /// <summary>
    /// Reads the sites from the CMS_Site table.
    /// </summary>
    public static class SiteInfoProvider
    {
        /// <summary>
        /// Returns the site with the domain name, null if there is none.
        /// </summary>
        /// <param name="domainName">Domain name</param>
        public static SiteInfo GetSiteInfoByDomain(string domainName)
        {
            var ds = ConnectionHelper.ExecuteQuery("SELECT SiteID, SiteName FROM CMS_Site WHERE SiteDomainName = @Domain ORDER BY SiteID", new QueryDataParameters { { "@Domain", domainName } });
            if (DataHelper.DataSourceIsEmpty(ds))
            {
                return null;
            }

            DataRow row = ds.Tables[0].Rows[0];

            return new SiteInfo { SiteID = (int)row["SiteID"], SiteName = (string)row["SiteName"] };
        }


        /// <summary>
        /// Returns the site with the ID, null if there is none.
        /// </summary>
        /// <param name="siteId">Site ID</param>
        public static SiteInfo GetSiteInfo(int siteId)
        {
            var ds = ConnectionHelper.ExecuteQuery("SELECT SiteID, SiteName FROM CMS_Site WHERE SiteID = @SiteID", new QueryDataParameters { { "@SiteID", siteId } });
            if (DataHelper.DataSourceIsEmpty(ds))
            {
                return null;
            }

            DataRow row = ds.Tables[0].Rows[0];

            return new SiteInfo { SiteID = (int)row["SiteID"], SiteName = (string)row["SiteName"] };
        }
    }
}
