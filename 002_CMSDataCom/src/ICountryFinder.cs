using CMS.Globalization;

namespace CMS.DataCom
{
    /// <summary>
    /// Interface for getting country info.
    /// </summary>
    public interface ICountryFinder
    {
        /// <summary>
        /// Gets country info by name. Method is case insensitive.
        /// </summary>
        /// <param name="name">Country name.</param>
        CountryInfo Find(string name);
    }
}
