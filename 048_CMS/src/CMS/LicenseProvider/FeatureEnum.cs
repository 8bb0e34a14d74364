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
        Staging = 1,


        /// <summary>
        /// Company and contact data service.
        /// </summary>
        DataCom = 2
    }
}
