using System;
using System.Web.UI.WebControls;

using CMS.Ecommerce;
using CMS.Ecommerce.Web.UI;
using CMS.Helpers;
using CMS.UIControls;

namespace WebFormsHost
{
    /// <summary>
    /// Tax classes tab of a product page (the document of the product ?skuid=): the page extender makes the product the edited object.
    /// </summary>
    public class ProductTaxClasses : CMSPage
    {
        protected Label lblProduct;


        protected override void OnInit(EventArgs e)
        {
            DocumentManager.Node = new SKUTreeNode { NodeSKUID = ValidationHelper.GetInteger(Request.QueryString["skuid"], 0) };
            new SKUTreeNodeTaxClassEditExtender().Init(this);

            base.OnInit(e);
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            var sku = EditedObject as SKUInfo;
            lblProduct.Text = HTMLHelper.HTMLEncode((sku != null) ? "Tax classes of " + sku.SKUName + " (SKU " + UIContext.ObjectID + ")" : "No product");
        }
    }
}
