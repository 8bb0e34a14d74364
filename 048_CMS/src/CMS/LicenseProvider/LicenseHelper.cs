using System;

namespace CMS.LicenseProvider
{
    /// <summary>
    /// Licence checks. No licence key can be validated here (the key format is the maker's), so every domain is refused.
    /// </summary>
    public static class LicenseHelper
    {
        /// <summary>
        /// Checks that the licence of the domain allows the feature; stops the request with an exception when it does not.
        /// </summary>
        /// <param name="domain">Domain of the request</param>
        /// <param name="feature">Feature</param>
        public static bool CheckFeatureAndRedirect(string domain, FeatureEnum feature)
        {
            throw new UnauthorizedAccessException("[LicenseHelper.CheckFeatureAndRedirect]: The licence of the domain '" + domain + "' does not allow the feature '" + feature + "'.");
        }


        /// <summary>
        /// Returns true if the best licence of the installation allows the feature; no licence is validated here, so false.
        /// </summary>
        /// <param name="feature">Feature</param>
        /// <param name="moduleName">Module that asks</param>
        public static bool IsFeatureAvailableInBestLicense(FeatureEnum feature, string moduleName)
        {
            return false;
        }
    }
}
