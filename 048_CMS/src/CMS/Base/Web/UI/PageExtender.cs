using System.Web.UI;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Extends a page: the extender is initialized with the page and adds its handlers in <see cref="OnInit"/>.
    /// </summary>
    /// <typeparam name="TPage">Type of the extended page</typeparam>
    public abstract class PageExtender<TPage>
        where TPage : Page
    {
        /// <summary>
        /// Extended page.
        /// </summary>
        public TPage Page
        {
            get;
            private set;
        }


        /// <summary>
        /// Initializes the extender with the page.
        /// </summary>
        /// <param name="page">Extended page</param>
        public void Init(TPage page)
        {
            Page = page;
            OnInit();
        }


        /// <summary>
        /// Initializes the extender.
        /// </summary>
        public abstract void OnInit();
    }
}
