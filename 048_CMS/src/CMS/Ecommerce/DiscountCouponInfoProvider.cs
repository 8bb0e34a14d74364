using CMS.DataEngine;

namespace CMS.Ecommerce
{
    /// <summary>
    /// Provides the discount coupons.
    /// </summary>
    public class DiscountCouponInfoProvider : AbstractInfoProvider<DiscountCouponInfo, DiscountCouponInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DiscountCouponInfoProvider()
            : base(DiscountCouponInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Returns the query of the discount coupons of the site.
        /// </summary>
        /// <param name="siteId">Site ID</param>
        public static ObjectQuery<DiscountCouponInfo> GetDiscountCoupons(int siteId)
        {
            return ProviderObject.GetObjectQuery().OnSite(siteId, false);
        }
    }
}
