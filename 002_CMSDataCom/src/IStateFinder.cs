using CMS.Globalization;

namespace CMS.DataCom
{
    /// <summary>
    /// Interface for getting state info.
    /// </summary>
    public interface IStateFinder
    {
        /// <summary>
        /// Gets state info by name. Method is case insensitive.
        /// </summary>
        /// <param name="name">State name.</param>
        StateInfo Find(string name, CountryInfo country);
    }
}
