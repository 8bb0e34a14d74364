using CMS.DataEngine;

namespace CMS.Ecommerce
{
    /// <summary>
    /// Provides the order statuses.
    /// </summary>
    public class OrderStatusInfoProvider : AbstractInfoProvider<OrderStatusInfo, OrderStatusInfoProvider>, IOrderStatusInfoProvider
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OrderStatusInfoProvider()
            : base(OrderStatusInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Returns the order status with the ID, null if there is none.
        /// </summary>
        /// <param name="id">Order status ID</param>
        public OrderStatusInfo Get(int id)
        {
            return GetInfoById(id);
        }
    }
}
