using System;

using CMS.ApplicationDashboard.Web.UI;
using CMS.DataEngine;
using CMS.Ecommerce;
using CMS.Helpers;

[assembly: RegisterLiveTileModelProvider("CMS.Ecommerce", "ProductCoupons", typeof(CMS.Ecommerce.Web.UI.ProductCouponsLiveTileModelProvider))]

namespace CMS.Ecommerce.Web.UI
{
    /// <summary>
    /// Live tile model for "Product coupons" tile.
    /// </summary>
    internal class ProductCouponsLiveTileModelProvider : AbstractCountLiveTileModelProvider
    {
        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <param name="context">Live tile context, provides site for which the count should be taken</param>
        protected override int GetCount(LiveTileContext context)
        {
            var now = DateTime.Now;
            var siteId = context.SiteInfo.SiteID;

            var availableCouponsQuery = DiscountCouponInfoProvider.GetDiscountCoupons(siteId)
                    .And(new WhereCondition()
                        .Where("DiscountCouponValidFrom", QueryOperator.LessOrEquals, now)
                        .Or()
                        .WhereNull("DiscountCouponValidFrom"))
                    .And(new WhereCondition()
                        .Where("DiscountCouponValidTo", QueryOperator.GreaterOrEquals, now)
                        .Or()
                        .WhereNull("DiscountCouponValidTo"));

            return availableCouponsQuery.Count;
        }


        /// <summary>
        /// Returns the localized description for requested <paramref name="count"/>.
        /// </summary>
        /// <param name="count">Items count</param>
        protected override string GetDescription(int count)
        {
            string resourceString = count == 1
                                        ? "com.discount.availablecoupon"
                                        : "com.discount.availablecoupons";

            return ResHelper.GetString(resourceString);
        }


        /// <summary>
        /// Returns cache settings used for caching count value.
        /// </summary>
        /// <param name="context">Live tile context, provides site for which the count should be taken</param>
        protected override CacheSettings GetCacheSettings(LiveTileContext context)
        {
            var settings = new CacheSettings(2, typeof(ProductCouponsLiveTileModelProvider).Name, context.SiteInfo.SiteID);

            settings.GetCacheDependency = () => CacheHelper.GetCacheDependency(
                                                    "ecommerce.discountcoupon|all"
                                                );

            return settings;
        }
    }
}
