using CMS.DataEngine;

namespace CMS.Ecommerce
{
    /// <summary>
    /// Provides the orders.
    /// </summary>
    public class OrderInfoProvider : AbstractInfoProvider<OrderInfo, OrderInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OrderInfoProvider()
            : base(OrderInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Returns the order with the ID, null if there is none.
        /// </summary>
        /// <param name="orderId">Order ID</param>
        public static OrderInfo GetOrderInfo(int orderId)
        {
            return ProviderObject.GetInfoById(orderId);
        }


        /// <summary>
        /// Inserts or updates the order.
        /// </summary>
        /// <param name="order">Order</param>
        public static void SetOrderInfo(OrderInfo order)
        {
            ProviderObject.SetInfo(order);
        }
    }
}
