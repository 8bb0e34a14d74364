using System.Web.UI;

namespace CMS.Ecommerce.Web.UI
{
    /// <summary>
    /// Shopping cart control of the checkout.
    /// </summary>
    public class ShoppingCart : UserControl
    {
        /// <summary>
        /// Shopping cart, null after the clean-up.
        /// </summary>
        public ShoppingCartInfo ShoppingCartInfoObj { get; set; }


        /// <summary>
        /// Removes the checked-out cart from the control.
        /// </summary>
        public virtual void CleanUpShoppingCart()
        {
            ShoppingCartInfoObj = null;
        }
    }
}
