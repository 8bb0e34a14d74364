namespace TORLEVEX.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly-typed resource class for the images of the Service Manager's toolbar and header.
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
                return resourceMan ?? (resourceMan = new ResourceManager("TORLEVEX.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static Bitmap toolstrip_backgrip => (Bitmap)ResourceManager.GetObject("toolstrip_backgrip", Culture);

        internal static Bitmap start => (Bitmap)ResourceManager.GetObject("start", Culture);

        internal static Bitmap stop => (Bitmap)ResourceManager.GetObject("stop", Culture);

        internal static Bitmap restart => (Bitmap)ResourceManager.GetObject("restart", Culture);

        internal static Bitmap select => (Bitmap)ResourceManager.GetObject("select", Culture);

        internal static Bitmap add => (Bitmap)ResourceManager.GetObject("add", Culture);

        internal static Bitmap uninstall => (Bitmap)ResourceManager.GetObject("uninstall", Culture);

        internal static Bitmap header_left => (Bitmap)ResourceManager.GetObject("header_left", Culture);

        internal static Bitmap header_right => (Bitmap)ResourceManager.GetObject("header_right", Culture);
    }
}
