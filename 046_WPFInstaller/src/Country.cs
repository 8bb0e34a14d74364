namespace WPFInstaller
{
    /// <summary>
    /// A country of the embedded Countries.xml.
    /// </summary>
    public class Country
    {
        /// <summary>
        /// Name of the country.
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// ISO 3166-1 alpha-3 code.
        /// </summary>
        public string ThreeLetterIsoCode { get; set; }
    }
}
