using CMS.Base.Web.UI;
using CMS.DocumentEngine;
using CMS.UIControls;


namespace CMS.Ecommerce.Web.UI
{
    /// <summary>
    /// Page extender which sets the SKU of the document edited in DocumentManager as the edited object of the page.
    /// </summary>
    public class SKUTreeNodeTaxClassEditExtender : PageExtender<CMSPage>
    {
        /// <summary>
        /// Initializes the Page extender.
        /// </summary>
        public override void OnInit()
        {
            var manager = Page.DocumentManager;
            var treeNode = manager.Node;
            // An edited object the page already has is left in place; the product is only set when
            // none exists.
            if ((treeNode != null) && (Page.EditedObject == null))
            {
                // The cast is guarded by HasSKU, and a page without a product leaves the page
                // untouched.
                SKUInfo node = treeNode.HasSKU ? ((SKUTreeNode)treeNode).SKU : null;
                if (node != null)
                {
                    Page.EditedObject = node;
                    Page.UIContext.ObjectID = node.SKUID;
                }
            }
        }
    }
}
