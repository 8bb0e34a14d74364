using CMS.Core;

namespace CMS.SocialMedia
{
    /// <summary>
    /// Represents a social media module's metadata.
    /// </summary>
    public class SocialMediaModuleMetadata : ModuleMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SocialMediaModuleMetadata()
            : base("CMS.SocialMedia")
        {
        }
    }
}
