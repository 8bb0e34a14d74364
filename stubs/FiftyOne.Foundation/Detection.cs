// Stand-in for the FiftyOne device detection library (not served by any package registry): the provider that matches a
// user agent to a device profile, and its registration as the browser capabilities of the ASP.NET requests.
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Configuration;

using FiftyOne.Foundation.Mobile.Detection.Entities;
using FiftyOne.Foundation.Mobile.Detection.Entities.Memory;

namespace FiftyOne.Foundation.Mobile.Detection
{
    /// <summary>Detection over a data set.</summary>
    public class Provider
    {
        public DataSet DataSet { get; private set; }


        public Provider(DataSet dataSet)
        {
            DataSet = dataSet;
        }


        /// <summary>Returns the profile with the longest user agent fragment found in the user agent, null if none is found.</summary>
        public Profile Match(string userAgent)
        {
            return DataSet.Profiles.SelectMany(profile => profile.UserAgents.Select(fragment => new { profile, fragment }))
                          .Where(item => (userAgent ?? "").IndexOf(item.fragment, StringComparison.OrdinalIgnoreCase) >= 0)
                          .OrderByDescending(item => item.fragment.Length)
                          .Select(item => item.profile)
                          .FirstOrDefault();
        }
    }


    /// <summary>Provider of the application, from the devices data file; it gives the ASP.NET requests their browser capabilities.</summary>
    public static class WebProvider
    {
        private static readonly Lazy<Provider> mActiveProvider = new Lazy<Provider>(Load);


        /// <summary>Provider over the devices data file, null if the file is missing.</summary>
        public static Provider ActiveProvider
        {
            get
            {
                return mActiveProvider.Value;
            }
        }


        private static Provider Load()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["FiftyOneDataFile"] ?? "FiftyOne.Devices.xml");
            if (!File.Exists(path))
            {
                return null;
            }

            var provider = new Provider(DataSetReader.Read(path));
            HttpCapabilitiesBase.BrowserCapabilitiesProvider = new CapabilitiesProvider(provider);

            return provider;
        }


        private class CapabilitiesProvider : HttpCapabilitiesProvider
        {
            private readonly Provider mProvider;


            public CapabilitiesProvider(Provider provider)
            {
                mProvider = provider;
            }


            public override HttpBrowserCapabilities GetBrowserCapabilities(HttpRequest request)
            {
                var capabilities = new Hashtable(StringComparer.OrdinalIgnoreCase);
                var profile = mProvider.Match(request.UserAgent);
                if (profile != null)
                {
                    foreach (var value in profile.Values)
                    {
                        capabilities[value.Property.Name] = value.Name;
                    }
                }

                return new HttpBrowserCapabilities { Capabilities = capabilities };
            }
        }
    }
}
