using CMS.DataEngine;

namespace CMS.Ecommerce
{
    /// <summary>
    /// Provides the products.
    /// </summary>
    public class SKUInfoProvider : AbstractInfoProvider<SKUInfo, SKUInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SKUInfoProvider()
            : base(SKUInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Returns the product with the ID, null if there is none.
        /// </summary>
        /// <param name="skuId">Product ID</param>
        public static SKUInfo GetSKUInfo(int skuId)
        {
            return ProviderObject.GetInfoById(skuId);
        }
    }
}
