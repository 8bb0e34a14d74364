namespace CMS.Ecommerce
{
    /// <summary>
    /// Address of a customer, kept with the shopping cart.
    /// </summary>
    public class AddressInfo : IAddress
    {
        /// <summary>
        /// First line of the address.
        /// </summary>
        public string AddressLine1 { get; set; }


        /// <summary>
        /// Second line of the address.
        /// </summary>
        public string AddressLine2 { get; set; }


        /// <summary>
        /// City.
        /// </summary>
        public string AddressCity { get; set; }


        /// <summary>
        /// ZIP code.
        /// </summary>
        public string AddressZip { get; set; }


        /// <summary>
        /// ID of the state, 0 for none.
        /// </summary>
        public int AddressStateID { get; set; }


        /// <summary>
        /// ID of the country.
        /// </summary>
        public int AddressCountryID { get; set; }
    }
}
