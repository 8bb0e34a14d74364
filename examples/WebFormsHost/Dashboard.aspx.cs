using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.ApplicationDashboard.Web.UI;
using CMS.Helpers;
using CMS.SiteProvider;

namespace WebFormsHost
{
    /// <summary>
    /// Dashboard with the "Product coupons" live tile of the current site, from the provider registered for the e-commerce module's application.
    /// </summary>
    public class Dashboard : Page
    {
        protected Literal ltlCoupons;


        protected void Page_Load(object sender, EventArgs e)
        {
            var model = LiveTileModelProviderContainer.GetProvider("CMS.Ecommerce", "ProductCoupons").GetModel(new LiveTileContext { SiteInfo = SiteContext.CurrentSite });
            ltlCoupons.Text = HTMLHelper.HTMLEncode(model.Value + " " + model.Description);
        }
    }
}
