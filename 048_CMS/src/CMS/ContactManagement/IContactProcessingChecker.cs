namespace CMS.ContactManagement
{
    /// <summary>
    /// Tells whether contacts may be processed.
    /// </summary>
    public interface IContactProcessingChecker
    {
        /// <summary>
        /// True if the contact of the current request may be processed.
        /// </summary>
        bool CanProcessContactInCurrentContext();
    }
}
