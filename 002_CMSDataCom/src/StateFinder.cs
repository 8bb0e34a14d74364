/*
 * Finds the state of the given country whose StateCode equals the given text, or null if there is
 * none.
 */
namespace CMS.DataCom
{
    using System.Linq;

    using CMS.Globalization;


    public sealed class StateFinder : IStateFinder
    {
        public StateInfo Find(string name, CountryInfo country)
        {
            return CMS.Globalization.StateInfoProvider.GetCountryStates(country.CountryID).SingleOrDefault(x => x.StateCode == name);
        }
    }
}
