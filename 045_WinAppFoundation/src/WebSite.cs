using Microsoft.Web.Administration;

namespace WinAppFoundation
{
    /// <summary>
    /// A web site of the local IIS.
    /// </summary>
    public class WebSite
    {
        #region "Properties"

        /// <summary>
        /// Site of the IIS configuration.
        /// </summary>
        internal Site Site { get; private set; }


        /// <summary>
        /// Name of the site.
        /// </summary>
        public string Name
        {
            get
            {
                return Site.Name;
            }
        }


        /// <summary>
        /// Applications of the site.
        /// </summary>
        public ApplicationCollection Applications
        {
            get
            {
                return Site.Applications;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="site">Site of the IIS configuration</param>
        internal WebSite(Site site)
        {
            Site = site;
        }

        #endregion
    }
}
