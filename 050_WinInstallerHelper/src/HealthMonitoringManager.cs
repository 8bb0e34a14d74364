using System.Diagnostics;

namespace WinInstallerHelper
{
    /// <summary>
    /// Performance counter categories of the health monitoring.
    /// </summary>
    public static class HealthMonitoringManager
    {
        /// <summary>
        /// Category of the general counters.
        /// </summary>
        public const string GeneralCategoryName = "CMS - General";

        /// <summary>
        /// Category of the per-site counters.
        /// </summary>
        public const string SitesCategoryName = "CMS - Sites";


        /// <summary>
        /// Returns true when the category is registered on this machine.
        /// </summary>
        public static bool PerformanceCategoryExists(string categoryName)
        {
            return PerformanceCounterCategory.Exists(categoryName);
        }
    }
}
