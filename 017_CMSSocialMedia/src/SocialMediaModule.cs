using CMS.Core;
using CMS.DataEngine;
using CMS.EventLog;
using CMS.Helpers;
using CMS.SiteProvider;

[assembly: CMS.RegisterModule(typeof(CMS.SocialMedia.SocialMediaModule))]

namespace CMS.SocialMedia
{
    /// <summary>
    /// Represents a social Media module class.
    /// </summary>
    public class SocialMediaModule : Module
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SocialMediaModule()
            : base(new SocialMediaModuleMetadata(), false)
        {
        }
    }
}
