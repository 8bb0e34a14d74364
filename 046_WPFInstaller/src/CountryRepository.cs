/*
 * Reads a country list from an XML resource embedded in this assembly once, in the constructor,
 * and keeps it for lookups by three-letter ISO code. A helper resolves the resource name, and the
 * stream is deserialized under a "Countries" root element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using WinAppFoundation;

namespace WPFInstaller {
    public class CountryRepository {
        #region  Constants and fields

        const string COUNTRIES_RESOURCE_NAME = "Resources.Countries.xml";
        const string COUNTRIES_XML_ROOT      = "Countries";

        #endregion

        #region  Properties

        public List<Country> Countries { get; }

        #endregion

        #region  Constructors

        public CountryRepository() {
            Countries = GetCountries();
        }

        #endregion

        #region  Public methods

        public Country GetCountryByCode(string threeLetterIsoCode) {
            // Matching ignores case. Returns null when no code matches, and throws if two entries
            // share a code, for example "usa" and "USA".
            return Countries.SingleOrDefault(c => c.ThreeLetterIsoCode.Equals(threeLetterIsoCode, StringComparison.OrdinalIgnoreCase));
        }

        #endregion

        #region  Private methods

        /// <summary>
        /// Deserializes given XML into a <see cref="List{Country}"/> collection.
        /// </summary>
        /// <returns>Deserialized <see cref="List{Country}"/> collection.</returns>
        List<Country> GetCountries() {
            var type       = typeof(CountryRepository);
            var fileName   = OperatingSystemHelper.GetManifestResourceName(type, COUNTRIES_RESOURCE_NAME);
            using (Stream resource = type.Assembly.GetManifestResourceStream(fileName)) {
                // Without this root override, XmlSerializer expects the List<Country> document to
                // start with <ArrayOfCountry>.
                var serializer = new XmlSerializer(typeof(List<Country>), new XmlRootAttribute(COUNTRIES_XML_ROOT));

                return (List<Country>)serializer.Deserialize(resource);
            }
        }

        #endregion
    }
}
