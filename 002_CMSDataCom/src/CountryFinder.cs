/*
 * Resolves a country name to a country record, first through a short alias table of code names and
 * then by display name.
 */
namespace CMS.DataCom
{
    using System.Collections.Generic;
    using System.Linq;

    using CMS.Globalization;


    public sealed class CountryFinder : ICountryFinder
    {
        private static readonly Dictionary<string, string> mCodeNames = new Dictionary<string, string>
        {
            { "United States", "USA" }
        };


        public CountryInfo Find(string name)
        {
            CountryInfo country = null;
            if (mCodeNames.ContainsKey(name))
            {
                string countryCodeName = mCodeNames[name];
                country = CountryInfoProvider.GetCountries().WithCodeName(countryCodeName).FirstOrDefault();
            }

            // With no alias, or no record for the alias, the name is matched on
            // CountryDisplayName; the result is null when nothing matches.
            return country ?? CountryInfoProvider.GetCountries().WhereEquals("CountryDisplayName", name).FirstOrDefault();
        }
    }
}
