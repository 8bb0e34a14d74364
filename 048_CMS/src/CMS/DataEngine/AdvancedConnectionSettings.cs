using CMS.Base;
using CMS.Helpers;

namespace CMS.DataEngine
{
    /// <summary>
    /// Advanced cache settings.
    /// </summary>
    public class AdvancedConnectionSettings
    {
        /// <summary>
        /// Protected cache minutes.
        /// </summary>
        protected int mCacheMinutes;


        /// <summary>
        /// Protected cache dependency.
        /// </summary>
        protected CMSCacheDependency mCacheDependency;


        /// <summary>
        /// Gets or sets the cache expiration in minutes.
        /// </summary>
        public int CacheMinutes
        {
            // The value defaults to 0 and is stored as given, without any validation.
            get
            {
                return mCacheMinutes;
            }
            set
            {
                mCacheMinutes = value;
            }
        }


        /// <summary>
        /// Gets or sets the custom cache dependency for the connection. Single dependency item or CMSCacheDependency object containing multiple items.
        /// </summary>
        public CMSCacheDependency CacheDependency
        {
            // Null means no custom dependency was set.
            get
            {
                return mCacheDependency;
            }
            set
            {
                mCacheDependency = value;
            }
        }
    }
}
