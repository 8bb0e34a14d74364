using CMS.Base;
using CMS.DataEngine;

namespace CMS.SiteProvider
{
    /// <summary>
    /// Site object (table CMS_Site).
    /// </summary>
    public class SiteInfo : ISiteInfo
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
            MaxCodeNameLength = 20
        };


        /// <summary>
        /// Site ID.
        /// </summary>
        public int SiteID { get; set; }


        /// <summary>
        /// Site code name.
        /// </summary>
        public string SiteName { get; set; }
    }
}
