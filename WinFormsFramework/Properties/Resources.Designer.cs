namespace WinFormsFramework.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly-typed resource class for the images of the header.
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
                return resourceMan ?? (resourceMan = new ResourceManager("WinFormsFramework.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static Bitmap header_left => (Bitmap)ResourceManager.GetObject("header_left", Culture);

        internal static Bitmap header_right => (Bitmap)ResourceManager.GetObject("header_right", Culture);
    }
}
