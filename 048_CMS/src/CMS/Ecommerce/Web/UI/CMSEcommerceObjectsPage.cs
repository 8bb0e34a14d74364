using CMS.UIControls;

namespace CMS.Ecommerce.Web.UI
{
    /// <summary>
    /// Base page of the e-commerce object lists whose global objects a setting allows.
    /// </summary>
    public class CMSEcommerceObjectsPage : CMSPage
    {
        /// <summary>
        /// Name of the settings key that allows the global objects of the list.
        /// </summary>
        protected string GlobalObjectsKeyName { get; set; }
    }
}
