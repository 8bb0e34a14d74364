using CMS.DocumentEngine;

namespace CMS.Ecommerce
{
    /// <summary>
    /// Document of a product.
    /// </summary>
    public class SKUTreeNode : TreeNode
    {
        /// <summary>
        /// Product of the document, null if there is none.
        /// </summary>
        public SKUInfo SKU
        {
            get
            {
                return HasSKU ? SKUInfoProvider.GetSKUInfo(NodeSKUID) : null;
            }
        }
    }
}
