using CMS.OnlineForms;

namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// Context of a form component rendered in a form.
    /// </summary>
    public class BizFormComponentContext
    {
        /// <summary>
        /// Gets or sets the form.
        /// </summary>
        public BizFormInfo FormInfo
        {
            get;
            set;
        }
    }
}
