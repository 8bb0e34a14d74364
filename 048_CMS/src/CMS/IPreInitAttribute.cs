namespace CMS
{
    /// <summary>
    /// Attribute that performs its action when the CMS application pre-initializes.
    /// </summary>
    public interface IPreInitAttribute
    {
        /// <summary>
        /// Called by <see cref="CMS.DataEngine.CMSApplication.PreInit"/> for each assembly attribute implementing this interface.
        /// </summary>
        void PreInit();
    }
}
