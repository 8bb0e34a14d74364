using CMS.DataEngine;

namespace CMS.Globalization
{
    /// <summary>
    /// Provides the countries.
    /// </summary>
    public class CountryInfoProvider : AbstractInfoProvider<CountryInfo, CountryInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CountryInfoProvider()
            : base(CountryInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Returns the query of all countries.
        /// </summary>
        public static ObjectQuery<CountryInfo> GetCountries()
        {
            return ProviderObject.GetObjectQuery();
        }


        /// <summary>
        /// Returns the country with the code name, null if there is none.
        /// </summary>
        /// <param name="countryName">Code name of the country</param>
        public static CountryInfo GetCountryInfo(string countryName)
        {
            return ProviderObject.GetInfoByCodeName(countryName);
        }


        /// <summary>
        /// Returns the country with the ID, null if there is none.
        /// </summary>
        /// <param name="countryId">Country ID</param>
        public static CountryInfo GetCountryInfo(int countryId)
        {
            return ProviderObject.GetInfoById(countryId);
        }
    }
}
