using System.Globalization;

namespace CMS.Helpers
{
    /// <summary>
    /// Cultures.
    /// </summary>
    public static class CultureHelper
    {
        /// <summary>
        /// English culture (en-US), for numbers and dates sent to outside services.
        /// </summary>
        public static CultureInfo EnglishCulture
        {
            get
            {
                return CultureInfo.GetCultureInfo("en-US");
            }
        }
    }
}
