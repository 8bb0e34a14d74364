namespace InstallationHelper.Resources
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly-typed resource class for the strings of the <see cref="InstallationHelper"/> library.
    /// </summary>
    internal class Localization
    {
        private static ResourceManager resourceMan;

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                return resourceMan ?? (resourceMan = new ResourceManager("InstallationHelper.Resources.Localization", typeof(Localization).Assembly));
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups.
        /// </summary>
        internal static CultureInfo Culture { get; set; }
    }
}
