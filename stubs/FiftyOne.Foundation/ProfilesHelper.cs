// Stand-in for the FiftyOne device detection library (not served by any package registry): the profiles of a data set.
using System.Collections.Generic;

using FiftyOne.Foundation.Mobile.Detection.Entities;

namespace FiftyOne.Foundation
{
    /// <summary>Access to the profiles of a data set.</summary>
    public static class ProfilesHelper
    {
        public static IEnumerable<Profile> GetProfiles(DataSet dataSet)
        {
            return dataSet.Profiles;
        }
    }
}
