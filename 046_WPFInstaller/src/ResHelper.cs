using WinAppFoundation;
using WPFFramework;

namespace WPFInstaller
{
    /// <summary>
    /// Resource helper.
    /// </summary>
    class ResHelper: AbstractWPFResHelper
    {
        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="ResHelper"/> class. 
        /// </summary>
        public ResHelper() : base(typeof(Properties.Resources))
        {
        }

        #endregion
    }
}
