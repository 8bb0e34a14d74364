namespace WebInstaller.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly-typed resource class for the images of the installer.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                return resourceMan ?? (resourceMan = new ResourceManager("WebInstaller.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static Bitmap pdf_icon => (Bitmap)ResourceManager.GetObject("pdf_icon", Culture);
    }
}
