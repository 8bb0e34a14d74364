using System;
using System.Linq;
using System.Web.UI.WebControls;

using CMS.DataEngine;
using CMS.Ecommerce;
using CMS.Ecommerce.Web.UI;
using CMS.SiteProvider;

namespace WebFormsHost
{
    /// <summary>
    /// Discount coupons of the current site; the global coupons too where the setting named by the page's global objects key allows them.
    /// </summary>
    public class DiscountCoupons : CMSDiscountCouponsPage
    {
        protected Repeater repCoupons;


        protected void Page_Load(object sender, EventArgs e)
        {
            bool global = SettingsKeyInfoProvider.GetBoolValue(SiteContext.CurrentSiteName + "." + GlobalObjectsKeyName);
            repCoupons.DataSource = DiscountCouponInfoProvider.ProviderObject.GetObjectQuery().OnSite(SiteContext.CurrentSiteID, global).ToList();
            repCoupons.DataBind();
        }
    }
}
