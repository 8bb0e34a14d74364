namespace CMS.Ecommerce
{
    /// <summary>
    /// Address of a customer.
    /// </summary>
    public interface IAddress
    {
        /// <summary>
        /// First line of the address.
        /// </summary>
        string AddressLine1 { get; }


        /// <summary>
        /// Second line of the address.
        /// </summary>
        string AddressLine2 { get; }


        /// <summary>
        /// City.
        /// </summary>
        string AddressCity { get; }


        /// <summary>
        /// ZIP code.
        /// </summary>
        string AddressZip { get; }


        /// <summary>
        /// ID of the state, 0 for none.
        /// </summary>
        int AddressStateID { get; }


        /// <summary>
        /// ID of the country.
        /// </summary>
        int AddressCountryID { get; }
    }
}
