using CMS.DataEngine;

namespace CMS.Globalization
{
    /// <summary>
    /// Provides the states of the countries.
    /// </summary>
    public class StateInfoProvider : AbstractInfoProvider<StateInfo, StateInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public StateInfoProvider()
            : base(StateInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Returns the query of the states of the country.
        /// </summary>
        /// <param name="countryId">Country ID</param>
        public static ObjectQuery<StateInfo> GetCountryStates(int countryId)
        {
            return ProviderObject.GetObjectQuery().WhereEquals("CountryID", countryId);
        }


        /// <summary>
        /// Returns the state with the code name, null if there is none.
        /// </summary>
        /// <param name="stateName">Code name of the state</param>
        public static StateInfo GetStateInfo(string stateName)
        {
            return ProviderObject.GetInfoByCodeName(stateName);
        }


        /// <summary>
        /// Returns the state with the ID, null if there is none.
        /// </summary>
        /// <param name="stateId">State ID</param>
        public static StateInfo GetStateInfo(int stateId)
        {
            return ProviderObject.GetInfoById(stateId);
        }
    }
}
