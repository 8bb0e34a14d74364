/*
 * Discount coupon page base that, once base initialization has run, sets GlobalObjectsKeyName to
 * the store setting key for global discount coupons.
 */
using System;

namespace CMS.Ecommerce.Web.UI
{
    /// <summary>
    /// Discount coupons header actions
    /// </summary>
    public class CMSDiscountCouponsPage : CMSEcommerceObjectsPage
    {
        #region "Methods"

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            GlobalObjectsKeyName = "CMSStoreAllowGlobalDiscountCoupons";
        }

        #endregion
    }
}
