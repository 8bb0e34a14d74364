using System;
using System.Web.UI;

using CMS.Base;

namespace CMS.Helpers
{
    /// <summary>
    /// Page of the current request and the page life cycle events.
    /// </summary>
    public class PageContext : AbstractContext<PageContext>, INotCopyThreadItem
    {
        #region "Variables"

        private Page mCurrentPage;

        #endregion


        #region "Events"

        /// <summary>
        /// Fires before the page init is complete.
        /// </summary>
        public static event EventHandler BeforeInitComplete;


        /// <summary>
        /// Fires when the page init is complete.
        /// </summary>
        public static event EventHandler InitComplete;


        /// <summary>
        /// Fires on the page pre-render.
        /// </summary>
        public static event EventHandler PreRender;

        #endregion


        #region "Properties"

        /// <summary>
        /// Page of the current request.
        /// </summary>
        public static Page CurrentPage
        {
            get
            {
                return Current.mCurrentPage;
            }
            set
            {
                Current.mCurrentPage = value;
            }
        }

        #endregion
    }
}
