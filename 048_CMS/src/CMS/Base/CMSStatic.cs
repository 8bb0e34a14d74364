namespace CMS.Base
{
    /// <summary>
    /// Static context of the system.
    /// </summary>
    public static class CMSStatic
    {
        /// <summary>
        /// Name of the current static context. Tests set a unique one to isolate themselves.
        /// </summary>
        public static string CurrentContext
        {
            get;
            set;
        }
    }
}
