namespace CMS.DataCom
{
    /// <summary>
    /// Interface for getting entity mapping settings.
    /// </summary>
    public interface IDataComConfiguration
    {
        /// <summary>
        /// Gets contact mapping settings.
        /// </summary>
        EntityMapping GetContactMapping();

        /// <summary>
        /// Gets company mapping settings.
        /// </summary>
        EntityMapping GetCompanyMapping();

        /// <summary>
        /// Gets if is company api enabled.
        /// </summary>
        bool IsCompanyApiEnabled();
    }
}
