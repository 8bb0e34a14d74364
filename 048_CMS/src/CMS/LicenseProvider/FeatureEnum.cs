namespace CMS.LicenseProvider
{
    /// <summary>
    /// Licensed features.
    /// </summary>
    public enum FeatureEnum
    {
        /// <summary>
        /// Content staging.
        /// </summary>
        Staging = 1
    }
}
