using System.Web.UI;

namespace CMS.Base
{
    /// <summary>
    /// Page element.
    /// </summary>
    public class PageElement
    {
        #region "Properties"

        /// <summary>
        /// Page.
        /// </summary>
        public Page Page
        {
            // Only one of Page or Control is set, depending on which constructor was used; the
            // other stays null.
            get;
            protected set;
        }


        /// <summary>
        /// Control.
        /// </summary>
        public Control Control
        {
            get;
            protected set;
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Empty constructor.
        /// </summary>
        protected PageElement()
        {

        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="control">Control</param>
        public PageElement(Control control)
        {
            Control = control;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="page">Page</param>
        public PageElement(Page page)
        {
            // A Page is also a Control; the Page overload and conversion let callers keep the two
            // cases apart.
            Page = page;
        }

        #endregion


        #region "Operators"

        /// <summary>
        /// Converts a page (ASP.NET Page class) to a pageElement (CMS.Base.PageElement class that indicates that the parameter is a ASP.NET Page).
        /// This implicit conversion allows to use PageElement in virtual functions that would prevent the virtual function with another parameter type to be overriden with PageElement parameter
        /// </summary>
        /// <param name="page">Page</param>
        public static implicit operator PageElement(Page page)
        {
            // Because Page derives from Control, the compiler picks this more specific conversion
            // for Page arguments.
            return new PageElement(page);
        }

        /// <summary>
        /// Converts a control to a pageElement (CMS.Base.PageElement class that indicates that the parameter is a ASP.NET Control (this excludes the Page).
        /// This implicit conversion allows to use PageElement in virtual functions that would prevent the virtual function with another parameter type to be overriden with PageElement parameter
        /// </summary>
        /// <param name="control">Control</param>
        public static implicit operator PageElement(Control control)
        {
            // Any control that is not statically typed as Page ends up here and sets only Control.
            return new PageElement(control);
        }

        #endregion
    }
}
