using CMS.DataEngine;

namespace CMS.SiteProvider
{
    /// <summary>
    /// Site object (table CMS_Site).
    /// </summary>
    public class SiteInfo
    {
        /// <summary>
        /// Object type of the site.
        /// </summary>
        public const string OBJECT_TYPE = "cms.site";


        /// <summary>
        /// Type information of the site.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(null, OBJECT_TYPE, "CMS.Site", "SiteID", "SiteLastModified", "SiteGUID", "SiteName", "SiteDisplayName", null, null, null, null)
        {
            MaxCodeNameLength = 100
        };
    }
}
