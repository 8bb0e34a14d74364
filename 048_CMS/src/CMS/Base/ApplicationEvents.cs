namespace CMS.Base
{
    /// <summary>
    /// Events of the application start.
    /// </summary>
    public static class ApplicationEvents
    {
        /// <summary>
        /// Raised once by CMSApplication.Init after the modules are pre-initialized and initialized.
        /// </summary>
        public static readonly ApplicationEventHandler PreInitialized = new ApplicationEventHandler();
    }
}
