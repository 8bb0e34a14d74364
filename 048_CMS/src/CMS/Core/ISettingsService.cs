namespace CMS.Core
{
    /// <summary>
    /// Provides the settings values.
    /// </summary>
    public interface ISettingsService
    {
        /// <summary>
        /// Returns the value of the settings key, or null if the key is not set.
        /// </summary>
        /// <param name="keyName">Key name</param>
        string this[string keyName]
        {
            get;
        }
    }
}
