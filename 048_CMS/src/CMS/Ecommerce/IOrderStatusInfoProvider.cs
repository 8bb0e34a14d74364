namespace CMS.Ecommerce
{
    /// <summary>
    /// Provides the order statuses.
    /// </summary>
    public interface IOrderStatusInfoProvider
    {
        /// <summary>
        /// Returns the order status with the ID, null if there is none.
        /// </summary>
        /// <param name="id">Order status ID</param>
        OrderStatusInfo Get(int id);
    }
}
