using CMS.DataEngine;

namespace CMS.Taxonomy
{
    /// <summary>
    /// Provides the tags.
    /// </summary>
    public class TagInfoProvider : AbstractInfoProvider<TagInfo, TagInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public TagInfoProvider()
            : base(TagInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Returns the query selecting the tags.
        /// </summary>
        public static ObjectQuery<TagInfo> GetTags()
        {
            return ProviderObject.GetObjectQuery();
        }
    }
}
