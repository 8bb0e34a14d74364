using System;

namespace UpgradeHelper
{
    /// <summary>
    /// Hotfix items to be processed
    /// </summary>
    [Flags]
    public enum HotFixItemsEnum
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,


        /// <summary>
        /// SQL script
        /// </summary>
        SQLScript = 1,


        /// <summary>
        /// Azure
        /// </summary>
        Azure = 2,

        /// <summary>
        /// Source
        /// </summary>        
        Source = 16,

        /// <summary>
        /// Sources of CMS
        /// </summary>
        CMS = 32,

        /// <summary>
        /// CMS projects
        /// </summary>
        CMS_PROJ = 64,

        /// <summary>
        /// Setup files
        /// </summary>
        SetupFiles = 128
    }
}
