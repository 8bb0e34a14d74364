using System;
using System.Linq;
using System.Reflection;

using CMS.ApplicationDashboard.Web.UI;
using CMS.DataEngine;
using CMS.Ecommerce;
using CMS.Ecommerce.Web.UI;
using CMS.SiteProvider;
using CMS.UIControls;

using NUnit.Framework;

namespace CMS.WebForms.Tests
{
    /// <summary>The product coupons live tile and the SKU page extender of 022.</summary>
    [TestFixture]
    public class EcommercePageTests
    {
        [Test]
        public void CouponsTile_CountsTheValidCouponsOfTheSite()
        {
            WebFormsTestSetup.Execute("DELETE FROM COM_DiscountCoupon WHERE DiscountCouponSiteID IN (9101, 9102); INSERT INTO COM_DiscountCoupon (DiscountCouponCode, DiscountCouponSiteID, DiscountCouponValidFrom, DiscountCouponValidTo) VALUES " +
                "('NOW', 9101, NULL, NULL), ('OLD', 9101, NULL, '2000-01-01'), ('LATER', 9101, '2999-01-01', NULL), ('OPEN', 9102, '2000-01-01', '2999-01-01'), ('OTHER', 9102, NULL, NULL)");

            // The tile's provider as the dashboard reaches it: registered for the e-commerce module's application
            var provider = LiveTileModelProviderContainer.GetProvider("CMS.Ecommerce", "ProductCoupons");
            var one = provider.GetModel(new LiveTileContext { SiteInfo = new SiteInfo { SiteID = 9101 } });
            var two = provider.GetModel(new LiveTileContext { SiteInfo = new SiteInfo { SiteID = 9102 } });

            Assert.That(one.Value, Is.EqualTo(1));
            Assert.That(one.Description, Is.EqualTo("com.discount.availablecoupon"));
            Assert.That(two.Value, Is.EqualTo(2));
            Assert.That(two.Description, Is.EqualTo("com.discount.availablecoupons"));
        }


        [Test]
        public void CouponsPage_ListsTheGlobalCouponsOnlyWhereItsSettingAllowsThem()
        {
            WebFormsTestSetup.Execute("DELETE FROM COM_DiscountCoupon WHERE DiscountCouponSiteID IS NULL OR DiscountCouponSiteID = 9101; INSERT INTO COM_DiscountCoupon (DiscountCouponCode, DiscountCouponSiteID) VALUES ('SITE', 9101), ('GLOBAL', NULL)");

            // The settings key the coupons page names, and the query the host's page runs with it
            var page = new CMSDiscountCouponsPage();
            page.GetType().GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });
            string key = (string)page.GetType().GetProperty("GlobalObjectsKeyName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
            foreach (bool allowed in new[] { false, true })
            {
                ConnectionHelper.ExecuteNonQuery("DELETE FROM CMS_SettingsKey WHERE KeyName = @Key; INSERT INTO CMS_SettingsKey (KeyName, KeyValue, SiteID) VALUES (@Key, @Value, 9101)", new QueryDataParameters { { "@Key", key }, { "@Value", allowed.ToString() } });
                bool global = SettingsKeyInfoProvider.GetBoolValue("WebFormsTests." + key);
                var codes = DiscountCouponInfoProvider.ProviderObject.GetObjectQuery().OnSite(WebFormsTestSetup.SITE_ID, global).ToList().Select(c => c.DiscountCouponCode);

                Assert.That(codes, allowed ? Is.EquivalentTo(new[] { "SITE", "GLOBAL" }) : Is.EquivalentTo(new[] { "SITE" }));
            }
        }


        [Test]
        public void SKUExtender_MakesTheDocumentsProductTheEditedObject_UnlessThePageHasOne()
        {
            var sku = new SKUInfo { SKUName = "Mug", SKUPrice = 5 };
            sku.SetObject();

            var page = new CMSPage();
            page.DocumentManager.Node = new SKUTreeNode { NodeSKUID = sku.SKUID };
            new SKUTreeNodeTaxClassEditExtender().Init(page);

            Assert.That(((SKUInfo)page.EditedObject).SKUName, Is.EqualTo("Mug"));
            Assert.That(page.UIContext.ObjectID, Is.EqualTo(sku.SKUID));

            var edited = new object();
            page = new CMSPage { EditedObject = edited };
            page.DocumentManager.Node = new SKUTreeNode { NodeSKUID = sku.SKUID };
            new SKUTreeNodeTaxClassEditExtender().Init(page);

            Assert.That(page.EditedObject, Is.SameAs(edited));
            Assert.That(page.UIContext.ObjectID, Is.EqualTo(0));
        }
    }
}
