namespace CMS.Ecommerce
{
    /// <summary>
    /// Customer of a shopping cart.
    /// </summary>
    public class CustomerInfo
    {
        /// <summary>
        /// First name of the customer.
        /// </summary>
        public string CustomerFirstName { get; set; }


        /// <summary>
        /// Last name of the customer.
        /// </summary>
        public string CustomerLastName { get; set; }


        /// <summary>
        /// E-mail of the customer.
        /// </summary>
        public string CustomerEmail { get; set; }
    }
}
