using CMS.ApplicationDashboard.Web.UI;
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
