using CMS.Helpers;

namespace CMS.DataEngine
{
    /// <summary>
    /// Reads the settings keys from the CMS_SettingsKey table.
    /// </summary>
    public static class SettingsKeyInfoProvider
    {
        /// <summary>
        /// Returns the value of the settings key, null if there is none. A key name "SiteName.KeyName" reads the site's value and
        /// falls back to the global one.
        /// </summary>
        /// <param name="keyName">Key name, optionally prefixed with the site name and a dot</param>
        public static string GetValue(string keyName)
        {
            int dot = keyName.IndexOf('.');
            var parameters = new QueryDataParameters
            {
                { "@KeyName", keyName.Substring(dot + 1) },
                { "@SiteName", (dot > 0) ? keyName.Substring(0, dot) : null }
            };

            var ds = ConnectionHelper.ExecuteQuery("SELECT KeyValue FROM CMS_SettingsKey LEFT JOIN CMS_Site ON CMS_Site.SiteID = CMS_SettingsKey.SiteID WHERE KeyName = @KeyName AND (CMS_SettingsKey.SiteID IS NULL OR SiteName = @SiteName) ORDER BY CMS_SettingsKey.SiteID", parameters);

            return DataHelper.DataSourceIsEmpty(ds) ? null : ds.Tables[0].Rows[0][0] as string;
        }


        /// <summary>
        /// Returns the boolean value of the settings key, false if there is none.
        /// </summary>
        /// <param name="keyName">Key name, optionally prefixed with the site name and a dot</param>
        public static bool GetBoolValue(string keyName)
        {
            return ValidationHelper.GetBoolean(GetValue(keyName), false);
        }


        /// <summary>
        /// Returns the value of the settings key of the site, falling back to the global one; null if there is none.
        /// </summary>
        /// <param name="keyName">Key name</param>
        /// <param name="siteId">Site ID</param>
        public static string GetValue(string keyName, int siteId)
        {
            var parameters = new QueryDataParameters { { "@KeyName", keyName }, { "@SiteID", siteId } };
            var ds = ConnectionHelper.ExecuteQuery("SELECT KeyValue FROM CMS_SettingsKey WHERE KeyName = @KeyName AND (SiteID IS NULL OR SiteID = @SiteID) ORDER BY SiteID", parameters);

            return DataHelper.DataSourceIsEmpty(ds) ? null : ds.Tables[0].Rows[0][0] as string;
        }
    }
}
